/*
 * Moves the player car between three lanes each frame, and also handles its jumps, rolls and
 * boosts. LeftMove, RightMove, JumpCar, UpSwipe and BoostToTheCar only change targets, flags and
 * _state. Update then eases the car's local position and angles toward those targets. Timed Invoke
 * and coroutine callbacks later reset the lean, the pitch, the flying flag and the camera
 * pull-back. Update also casts a ray forward, and an obstacle it hits triggers GameManager's
 * GameFail. It casts another ray downward, and the motion step needs a hit there.
 */
using UnityEngine;
using System.Collections;

public class CarController : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to be enabled and cleared again in OnDisable.
    /// </summary>
    public static CarController _carControl;

    #region MovementVariables
    private bool flying;
    #endregion


    #region privateVeriables
    /// <summary>
    /// x holds the lane (-7, 0 or 7) and y the jump height. Update forces z to 0 and lerps
    /// localPosition toward this.
    /// </summary>
    private Vector3 _targetPos;
    private Vector3 _targetRot;


    #endregion
    #region MovementVariables
    float heightDiff;

    /// <summary>
    /// refX and refY carry the velocity that Mathf.SmoothDampAngle needs between frames for pitch
    /// and yaw.
    /// </summary>
    float refX;
    float refY;
    float refZ;
    /// <summary>
    /// Pitch target is -20 during a jump, yaw target is ±18 while leaning, and the roll target
    /// sweeps a full turn while rolling.
    /// </summary>
    private float targetRotationX;
    private float targetRotationY;
    private float targetRotationZ;
    /// <summary>
    /// Smoothing time for the pitch. It is 0.01 s at jump start so the nose lifts almost at once,
    /// and 0.5 s after EndJump so it settles slowly.
    /// </summary>
    private float rotationTime;
    private float startXVal;
    /// <summary>
    /// Drains by 20 per second in Update, so a value of 100 lasts 5 s. BoostToTheCar needs it above
    /// 0, and reaching 0 ends the boost.
    /// </summary>
    public float boostValue = 0f;
    #endregion
    /// <summary>
    /// Angles written to the transform each frame, so the smoothing builds on the last written
    /// values rather than reading them back.
    /// </summary>
    Vector3 tempAngle;

	public GameObject _camera;
	public GameObject leftTarget;
	public GameObject rightTarget;
	public GameObject leftParticle;
	public GameObject rightParticle;


    public CarState _state;

    /// <summary>
    /// animating blocks lane changes. normal and boost allow the yaw lean. In flying, a lane swipe
    /// becomes a roll. boost falls back to normal when boostValue runs out.
    /// </summary>
    public enum CarState
    {
        flying,
        normal,
        gotHit,
        boost,
        animating
    }
    public bool rotateLeft;
    public bool rotateRight;
	public bool leftSideFree;
	public bool rightSideFree;
    public bool upSwiped;
    public float heightDis;

	public bool tutoLeftisPlaying;
	public bool tutoRightisPlaying;
	public bool tutoJumpisPlaying;


    /// <summary>
    /// True for 0.5 s after a flight ends, while Update pushes the follow camera out past 25.
    /// </summary>
    bool moveCameraBack;


    void OnEnable()
    {
        if (_carControl == null)
        {
            _carControl = this;
        }
    }


    void OnDisable()
    {
        if (_carControl != null)
        {
            _carControl = null;
        }
    }

    void Start()
    {
        tempAngle = transform.localEulerAngles;
    }
    void Update()
    {
		
		// Linecast is true when something on the Obstacle layer lies between the car and the side
		// target. LeftMove and RightMove return early while the matching flag is true.
		leftSideFree = Physics.Linecast(transform.position,leftTarget.transform.position,1 << LayerMask.NameToLayer("Obstacle"));
		rightSideFree = Physics.Linecast(transform.position,rightTarget.transform.position,1 << LayerMask.NameToLayer("Obstacle"));

        // While pulling back, distance grows by 50 per second only while it is at most 25, so it
        // stops just past 25 (one 60 fps frame adds about 0.83). Otherwise it shrinks by 10 per
        // second and snaps to 25 once at or below it.
        if (moveCameraBack)
        {
            if (GameManager._manager._cameraFollow.distance <= 25f)
            {
                GameManager._manager._cameraFollow.distance += Time.deltaTime * 50f;
            }
        }
        else
        {
            if (GameManager._manager._cameraFollow.distance > 25f)
            {
                GameManager._manager._cameraFollow.distance -= Time.deltaTime * 10f;
            }
            else
            {
                GameManager._manager._cameraFollow.distance = 25f;
            }
        }

        // A roll sweeps targetRotationZ by 360 degrees per second, so a full turn takes about one
        // second, then it resets to 0 and clears its flag. The Z angle is written directly, not
        // smoothed.
        if (rotateLeft)
        {
            if (targetRotationZ < 360f)
            {
                targetRotationZ += ( 360 * Time.deltaTime); 
            }
            else
            {
                targetRotationZ = 0f;
                rotateLeft = false;
            }
        }
        if (rotateRight)
        {
            if (targetRotationZ > -360f)
            {
                targetRotationZ -= (360 * Time.deltaTime); 
            }
            else
            {
                targetRotationZ = 0f;
                rotateRight = false;
            }
        }



        RaycastHit hit;
        
        // Retagging the hit object Untagged keeps later frames from failing the run again. Time
        // drops to a fifth of normal speed. The blast spawns 10 ahead and 1 up and is parented so
        // it follows the car.
        if (Physics.Raycast(transform.position, transform.forward, out hit, 15f))
        {
            if (hit.transform.tag == "Obstacle")
            {
                hit.transform.tag = "Untagged";
                Time.timeScale = 0.2f;
                GameManager._manager._carSpeed = 0;
                GameManager._manager.introCam[3].SetActive(true);
                GameObject blastObject = Instantiate(GameManager._manager._blastParticle, transform.position + new Vector3(0, 1f, 10), Quaternion.identity) as GameObject;
                blastObject.transform.parent = transform;
                GameManager._manager.GameFail();
            }
            
        }


        // The motion step runs only when some collider lies below and timeScale is not 0.
        if (Physics.Raycast(transform.position, Vector3.down, out hit))
        {
            if (Time.timeScale != 0)
            {
                // On the ground the height and pitch targets return to 0. While flying they are
                // left alone, so the car holds its jump height until EndFlight clears the flag.
                if (!flying)
                {
                    if (_targetPos.y != 0f)
                    {
                        _targetPos.y = 0f;
                    }
                    targetRotationX = 0f;
                }

                _targetPos.z = 0;
                // A lerp factor of deltaTime*5 closes a share of the gap each frame, about 8
                // percent at 60 fps, so lane changes and jumps ease in.
                transform.localPosition = Vector3.Lerp(transform.localPosition, _targetPos, Time.deltaTime * 5f);

                tempAngle.x = Mathf.SmoothDampAngle(tempAngle.x, targetRotationX, ref refX, rotationTime);
                // Yaw uses a fixed 0.05 s smoothing time; pitch uses rotationTime.
                tempAngle.y = Mathf.SmoothDampAngle(tempAngle.y, targetRotationY, ref refY, 0.05f);
                tempAngle.z = targetRotationZ;
                transform.localEulerAngles = tempAngle;
            }
        }

        if (boostValue > 0)
        {
            boostValue -= Time.deltaTime * 20f;
        }
        else
        {
            if (leftParticle.activeInHierarchy)
            {
                leftParticle.SetActive(false);
            }
            if (rightParticle.activeInHierarchy)
            {
                rightParticle.SetActive(false);
            }
            if (GameManager._manager._tailRenderParent.activeInHierarchy)
            {
                GameManager._manager._tailRenderParent.SetActive(false);
            }
            GameManager._manager._cameraFollow.goFar = false;
            boostValue = 0;
            if (_state == CarState.boost)
            {
                _state = CarState.normal;

            }
        }

    }

    /// <summary>
    /// Lanes sit at x -7, 0 and 7. From 0 the car goes to -7, from 7 it goes to 0, and at -7 it
    /// stays put. The yaw lean is undone after 0.2 s by EndLean.
    /// </summary>
    public void LeftMove()
    {
        // A tutorial accepts only its own gesture, so this also returns while the right or jump
        // tutorial plays.
        if (_state == CarState.animating || leftSideFree  || tutoRightisPlaying || tutoJumpisPlaying)
        {
            return;
        }
       
        if (_targetPos.x == 0)
        {
            _targetPos.x = -7f;
        }
        else
        {
            if (_targetPos.x != -7f)
            {
                _targetPos.x = 0f;
            }
           
        }

        if (_state == CarState.normal || _state == CarState.boost)
        {
            
            targetRotationY = -18;
        }
        // In flight a swipe starts a roll and counts as an up swipe. That can lengthen the flight
        // if it comes before EndFlight reads upSwiped.
        if (_state == CarState.flying)
        {
            rotateLeft = true;
            UpSwipe();
        }
        // Each call schedules its own EndLean. A lean started soon after another can be cleared
        // early by the earlier pending call.
        Invoke("EndLean", 0.2f);
		if(tutoLeftisPlaying)
		{
			TutoManager._tutoManager.SetTutoOff();
		}
    }


    public void BoostToTheCar()
    {
        // The state check keeps repeated calls from stacking the +100 speed.
        if (_state != CarState.boost && boostValue > 0)
        {
            GameManager._manager._carSpeed += 100;
            if (!leftParticle.activeInHierarchy)
            {
                leftParticle.SetActive(true);
            }
            if (!rightParticle.activeInHierarchy)
            {
                rightParticle.SetActive(true);
            }
            if (!GameManager._manager._tailRenderParent.activeInHierarchy)
            {
                GameManager._manager._tailRenderParent.SetActive(true);
            }
            _state = CarState.boost;
            GameManager._manager._cameraFollow.goFar = true;
        }
    }

    /// <summary>
    /// Mirror of LeftMove: from 0 it goes to 7, from -7 to 0, and at 7 it stays. The right linecast
    /// flag or the left or jump tutorial blocks it.
    /// </summary>
    public void RightMove()
    {
		if (_state == CarState.animating || rightSideFree  || tutoLeftisPlaying || tutoJumpisPlaying)
        {
            return;
        }
        if (_targetPos.x == 0)
        {
            _targetPos.x = 7f;

        }
        else
        {
            if (_targetPos.x != 7f)
            {
                _targetPos.x = 0f;
            }
            
        }



        if (_state == CarState.normal || _state == CarState.boost)
        {
            targetRotationY = 18;
        }
        if (_state == CarState.flying)
        {
            rotateRight = true;
            UpSwipe();
        }

        Invoke("EndLean", 0.2f);
		if(tutoRightisPlaying)
		{
			TutoManager._tutoManager.SetTutoOff();
		}
    }
    /// <summary>
    /// An up swipe within the last second raises the jump from 10 to 15. EndJump ends the flying
    /// state at 0.5 s, while the flying flag lasts 1 s, or 1.5 s after an up swipe.
    /// </summary>
    public void JumpCar()
    {
        // flying keeps Update from pulling the height and pitch back to 0.
        flying = true;
        targetRotationX = -20f;
        rotationTime = 0.01f;
        if (!upSwiped)
        {
            _targetPos.y = 10f;

        }
        else
        {
            _targetPos.y = 15f;

        }
        _state = CarState.flying;
        // This overload passes 1f as EndFlight's time argument.
        StartCoroutine("EndFlight", 1f);
        Invoke("EndJump", 0.5f);
    }

    /// <summary>
    /// Each call puts off the pending ClearUpSwipe, so upSwiped clears 1 s after the latest swipe.
    /// </summary>
    public void UpSwipe()
    {
        upSwiped = true;
        CancelInvoke("ClearUpSwipe");
        Invoke("ClearUpSwipe", 1f);
		if(tutoJumpisPlaying)
		{
			TutoManager._tutoManager.SetTutoOff();
		}
        
    }

    void ClearUpSwipe()
    {
        upSwiped = false;

    }

    /// <summary>
    /// flying stays set, so the car keeps its height while the state returns to normal and the
    /// pitch eases back.
    /// </summary>
    void EndJump()
    {
        rotationTime = 0.5f;
        targetRotationX = 0f;
        _state = CarState.normal;
    }
    IEnumerator EndFlight(float time)
    {
        yield return new WaitForSeconds(time);
        // upSwiped is read once, after the first wait. A swipe by then adds time/2, which is 0.5 s
        // for the 1 s that JumpCar passes.
        if (!upSwiped)
        {
            flying = false;
        }
        else
        {
            yield return new WaitForSeconds(time / 2);
            flying = false;
        }
        moveCameraBack = true;
        Invoke("StopMovingCameraBack", 0.5f);

    }

    void EndLean()
    {
        targetRotationY = 0;
    }

    void StopMovingCameraBack()
    {
        moveCameraBack = false;
    }
}
