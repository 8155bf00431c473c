/*
 * Reports one unit of progress on the "killEnemy_ID" objective of any active tutorial. It then
 * spawns an enemy dummy prefab, looked up by ID in the representation pool, at a fixed position
 * under a parent.
 */
using UnityEngine;


public class CommandInstantiateEnemyDummy : Command
{
    string dummyIDToInstantiate;
    Vector3 position;
    Transform transformParent;

    public CommandInstantiateEnemyDummy(float _executeTime, Transform _transformParent, string _dummyIDToInstantiate, Vector3 _position) : base(_executeTime)
    {
        dummyIDToInstantiate = _dummyIDToInstantiate;
        position = _position;
        transformParent = _transformParent;
    }

    public override void Execute()
    {
        // The null-conditional skips tutorial progress when no tutorial manager is set.
        TemporalSingleton<MasterController>.Instance.tutorialManager?.ProgressInActiveTutorialObjective("killEnemy_ID", 1);
        //Instantiate dummy
        GameObject.Instantiate(RepresentationPool.instance.GetEnemyDummiesRepresentation(dummyIDToInstantiate), position, Quaternion.identity, transformParent);
    }

    public override void Revert()
    {
    }
}
