/*
 * Drives the run map camera: it pans horizontally between the first starting node and the boss
 * node, eases toward a target position every frame, and plays zoom-in and zoom-out sequences
 * through an Animator. Movement calls only change aimedPos and Update alone moves the transform,
 * so each zoom coroutine waits for the transform's height to reach its target, plays an animation,
 * then waits for that animation to end. Init has to run first, since it sets the pan limits, the
 * run manager reference and the highlight camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RunCameraBehaviour : MonoBehaviour
{
    //Components
    [Header("Components")]
    public Camera cameraComponent;
    [SerializeField]
    private Animator cameraAnimator;

    //Movement
    [Header("Movement Variables")]
    [SerializeField]
    private float cameraMovementVelocity;
    [SerializeField]
    private float cameraLerpVelocity;
    private Vector3 aimedPos;
    private float minCameraPosition;
    private float maxCameraPosition;

    private RunManagerBehaviour currentRunManagerBehaviour;

    [SerializeField]
    public Camera mechaHighlightCamera;
    public void Init(RunManagerBehaviour _currentRunManager)
    {
        currentRunManagerBehaviour = _currentRunManager;

        RunNode startNode = currentRunManagerBehaviour.currentMapManager.startingNodes[0];
        // The pan limits are the world x of the first starting node and of the boss node; panning
        // works only when the boss node's x is greater.
        minCameraPosition = startNode.transform.position.x;

        RunNode maxNode = currentRunManagerBehaviour.currentMapManager.bossNode;
        maxCameraPosition = maxNode.transform.position.x;

        TemporalSingleton<MasterController>.Instance.currentOutlineCamera = mechaHighlightCamera;
        TemporalSingleton<MasterController>.Instance.SetCurrentOutlineCameraRenderTexture();
    }

    private void Update()
    {
       LerpCameraValuesToTargetOnes();
    }

    private void LerpCameraValuesToTargetOnes()
    {
       // Covers a fraction of the remaining gap each frame: with cameraLerpVelocity 5 and a 0.02 s
       // frame, t is 0.1, so 10% of the gap closes. Lerp clamps t at 1.
       transform.position = Vector3.Lerp(transform.position, aimedPos, Time.deltaTime * cameraLerpVelocity);
    }

    public void MoveCameraOnExecute()
    {
        if (maxCameraPosition - minCameraPosition > 0) 
        {
            // Example: limits 0 to 40, aimed x at 39, full right input, speed 100 and a 0.02 s
            // frame move x to 41, which clamps to 40. Only this x survives, because the next lines
            // reset y and z to the camera's current values.
            aimedPos += new Vector3(InputManager.instance.MoveCameraHorizontalAxis(), 0f, 0f) * cameraMovementVelocity * Time.deltaTime;
            aimedPos.x = Mathf.Clamp(aimedPos.x, minCameraPosition, maxCameraPosition); // clamp between startPos and endPos
            Vector3 newvec3 = new Vector3(aimedPos.x, transform.position.y, transform.position.z);
            SetAimedPosition(newvec3);
      
        }
    }

    public void SetAimedPosition(Vector3 position) 
    {
        aimedPos = position;
    }

    public void SetAimedPositionWithNode(RunNode node) 
    {
        aimedPos = new Vector3(node.transform.position.x, transform.position.y, transform.position.z);
    }

    public void ZoomToPlanet(RunNode node)
    {
        StartCoroutine(DoCameraZoomInToPlanetEnumerator(node));
    }

    private IEnumerator DoCameraZoomInToPlanetEnumerator(RunNode node)
    {
        SetAimedPosition(new Vector3(node.transform.position.x, node.transform.position.y, transform.position.z));

        // Waits with no time limit until the eased height is within 0.5 units of the node; only y
        // is compared.
        while(Mathf.Abs(transform.position.y - node.transform.position.y) > 0.5f) 
        {
            yield return new WaitForEndOfFrame();
        }

        MasterUI.Instance.FadeOut();
        cameraAnimator.Play("ZoomIn");

        // Animator.Play takes effect on the next update, so one frame is skipped before the state
        // is read; otherwise the previous state's normalizedTime could end the wait at once.
        yield return new WaitForEndOfFrame();

        yield return new WaitWhile(IsPlayingAnimation);

        // Starts the functionality of the run entity's current node; the node argument is used
        // only as the camera target.
        currentRunManagerBehaviour.MyEntity.currentNodeEntity.myRunNodeType.StartNodeFunctionality();
    }

    public void ZoomToPosition(Vector3 newPosition) 
    {
        StartCoroutine(DoCameraZoomToPosition(newPosition));
    }

    private IEnumerator DoCameraZoomToPosition(Vector3 newPosition)
    {
        SetAimedPosition(new Vector3(newPosition.x, newPosition.y, transform.position.z));

        while (Mathf.Abs(transform.position.y - newPosition.y) > 0.5f)
        {
            yield return new WaitForEndOfFrame();
        }

        cameraAnimator.Play("ZoomIn");

        yield return new WaitForEndOfFrame();

        yield return new WaitWhile(IsPlayingAnimation);
    }

    public void UnZoom()
    {
        StartCoroutine(DoCameraZoomOutEnumerator());
    }

    private IEnumerator DoCameraZoomOutEnumerator()
    {
        // Keeps the current x and heads back to the current node's height before zooming out.
        aimedPos = new Vector3(transform.position.x, currentRunManagerBehaviour.CurrentNodeBehaviour.transform.position.y, transform.position.z);

        while (Mathf.Abs(transform.position.y - currentRunManagerBehaviour.CurrentNodeBehaviour.transform.position.y) > 0.5f)
        {
            yield return new WaitForEndOfFrame();
        }

        cameraAnimator.Play("ZoomOut");

        yield return new WaitForEndOfFrame();

        yield return new WaitWhile(IsPlayingAnimation);
    }

    private bool IsPlayingAnimation()
    {
        // True while the current state on layer 0 has not finished its first pass, which ends when
        // normalizedTime reaches 1.
        return cameraAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1;
    }
}
