/*
 * Turns the attacker's torso to a target angle over time. The angle is either given directly or,
 * when built from a position, computed at Execute from the attacker's position and facing; Execute
 * then lengthens executeTime by the time the turn needs and starts a coroutine on the attacker
 * that turns the torso each frame and snaps to the exact angle at the end. An attacker with no
 * health is not turned, and Revert does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 *Command to create a command to rotate the shoulders and weapons of the player to the desired angle
 */
public class RotateCharacterTorsoCommand: Command
{

    private Characters.CharacterBehaviour attacker;
    private float? aimedAngle;
    private Vector2Int positionToAim;
    /// <summary>
    /// Degrees per second; the position constructor keeps this default of 400.
    /// </summary>
    private float rotationVelocity = 400f;


    public RotateCharacterTorsoCommand(float _executeTime, Characters.CharacterBehaviour _attacker, float _aimedAngle, float _rotationVelocity)
        : base(_executeTime)
    {
        attacker = _attacker;
        rotationVelocity = _rotationVelocity;
        aimedAngle = _aimedAngle;
    }

    public RotateCharacterTorsoCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _positionToAim)
        : base(_executeTime)
    {
        attacker = _attacker;
        positionToAim = _positionToAim;
    }

    public override void Execute()
    {

        if (attacker.MyCharacterEntity.CurrentHealth > 0)
        {
            //I add some time to the Executetime to make the other animations wait for this option
            if (aimedAngle == null)
            {
                Vector3 vectorToRotate = new Vector3(positionToAim.x, 0, positionToAim.y) - attacker.transform.position;
                aimedAngle = Vector3.SignedAngle(vectorToRotate, -attacker.transform.forward, Vector3.down);
            }


            // DeltaAngle takes the shorter way round, so 350° to 10° counts as 20°; a 90° turn at
            // 400°/s adds 90 / 400 = 0.225 s.
            executeTime += Mathf.Abs(Mathf.DeltaAngle(attacker.GetTorsoCurrentRotation(), aimedAngle.Value)) / rotationVelocity;

            attacker.StartCoroutine(RotationCoroutine());
        }

    }

    private IEnumerator RotationCoroutine()
    {
        // Stops within 0.5° of the target; the final call below sets the exact angle.
        while (Mathf.Abs(Mathf.DeltaAngle(attacker.GetTorsoCurrentRotation(), aimedAngle.Value)) > .5f)
        {
            float currentRotationAngle = Mathf.MoveTowardsAngle(attacker.GetTorsoCurrentRotation(), aimedAngle.Value, rotationVelocity * Time.deltaTime);
            attacker.RotateCharacterTorsoByAngle(currentRotationAngle);

            yield return new WaitForEndOfFrame();
        }

        attacker.RotateCharacterTorsoByAngle(aimedAngle.Value);
    }

    public override void Revert()
    {

    }

}
