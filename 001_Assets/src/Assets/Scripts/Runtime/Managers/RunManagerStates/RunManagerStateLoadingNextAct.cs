/*
 * Plays the departure sequence that ends one act and builds the next. Entering heals every mecha,
 * spawns the departure particles, centres the ship and camera, and hides the HUD. A coroutine on
 * the run manager then moves the ship out of view. Afterwards the old map objects are destroyed,
 * the entity advances its act, and a fresh run manager is instantiated and initialised from the
 * master controller's run entity.
 */
using System.Collections;
using UnityEngine;

/// <summary>
///     State in which the player is leaving the current ACT (when entered, makes all the effects we need so the transition looks okay)
/// </summary>
public class RunManagerStateLoadingNextAct : RunSystems.RunManagerState
{
    private RunManagerBehaviour currentRunManagerBehaviour;



    private ParticleSystem particleEffects;





    public RunManagerStateLoadingNextAct(RunManagerBehaviour runManagerBehaviour) : base(runManagerBehaviour, RunManagerStates.LoadingNextAct)
    {
        currentRunManagerBehaviour = runManagerBehaviour;
    }


    public override void OnEnter()
    {
        for (int i = 0; i < currentRunManagerBehaviour.MyEntity.currentMechasInRun.Count; i++)
        {
            currentRunManagerBehaviour.MyEntity.currentMechasInRun[i].SetCurrentHealthToMaxHealth();
        }

        particleEffects = currentRunManagerBehaviour.instantiated_spaceShip.InstantiateLoadNextActParticles();

        // To move the ship to the current node position.
        if (currentRunManagerBehaviour.CurrentNodeBehaviour != null)
        {
            currentRunManagerBehaviour.instantiated_spaceShip.MoveToPosition(currentRunManagerBehaviour.CurrentNodeBehaviour.transform.position);
        }
        currentRunManagerBehaviour.currentRunCamera.ZoomToPosition(currentRunManagerBehaviour.instantiated_spaceShip.transform.position);
        currentRunManagerBehaviour.currentRunUIManager.allHud.SetActive(false);

        // The coroutine runs on the run manager's behaviour, which it later destroys; Destroy does
        // not halt code already executing, and no yield follows it, so the whole final step still
        // runs.
        currentRunManagerBehaviour.StartCoroutine(OnEnterCoroutine());
    }

    public override void Execute() { }




    private IEnumerator OnEnterCoroutine()
    {
        float timer = 0f;
        // First phase: for the particle system's duration, the ship drifts right at 5 units per
        // second and the camera follows it.
        while (timer <= particleEffects.main.duration)
        {
            timer += Time.deltaTime;
            currentRunManagerBehaviour.instantiated_spaceShip.MoveToPosition(currentRunManagerBehaviour.instantiated_spaceShip.transform.position + (Vector3.right * 5f * Time.deltaTime));
            currentRunManagerBehaviour.currentRunCamera.SetAimedPosition(currentRunManagerBehaviour.instantiated_spaceShip.transform.position);
            yield return new WaitForEndOfFrame();
        }



        timer = 0f;
        // Second phase: for about two seconds the ship speeds right at 250 units per second
        // without the camera following, which carries it out of view.
        while (timer <= 2f)
        {
            timer += Time.deltaTime;
            currentRunManagerBehaviour.instantiated_spaceShip.MoveToPosition(currentRunManagerBehaviour.instantiated_spaceShip.transform.position + ((Vector3.right * 250f) * Time.deltaTime));
            yield return new WaitForEndOfFrame();
        }


        // After all the entering cinematic effects are working, and the player can't see anything, the game changes the Act.
        GameObject.Destroy(currentRunManagerBehaviour.gameObject);
        GameObject.Destroy(currentRunManagerBehaviour.currentRunUIManager.gameObject);


        // AdvanceToNewAct resets the per-act data and saves before the new run manager is built
        // from the same entity.
        currentRunManagerBehaviour.MyEntity.AdvanceToNewAct();

        GameObject newActMapGameObject = GameObject.Instantiate(RepresentationPool.instance.prefab_RunManagerBehaviour, MasterController.Instance.transform);
        RunManagerBehaviour scriptCurrentMapGeneratorBehaviour = newActMapGameObject.GetComponent<RunManagerBehaviour>();
        scriptCurrentMapGeneratorBehaviour.Init(MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity, false, null);

        // Checked after the advance, so act index 2 means the player has just reached the third
        // act without ever visiting the store.
        if (currentRunManagerBehaviour.MyEntity.currentRunAct == 2 && currentRunManagerBehaviour.MyEntity.playerRunStatistics.timesVisitedTheStore == 0)
        {
            Backend.IgnitedSteelAchievements.TryToUnlock("ach_thirdActNoStore_ID");
        }
    }




    public override RunSystems.RunManagerState TryChange(RunSystems.RunManagerState newState)
    {
        if (newState.myID == RunManagerStates.SelectingNode)
        {
            OnExit();
            newState.OnEnter();
            return newState;
        }

        return this;
    }
}
