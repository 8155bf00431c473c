/*
 * Spawns a mecha dummy prefab, looked up by ID in the representation pool, at a fixed position
 * with identity rotation under a given parent. It reports no tutorial progress, and Revert does
 * nothing.
 */
using UnityEngine;


public class CommandInstantiatePlayerDummy : Command
{
    string dummyIDToInstantiate;
    Vector3 position;
    Transform transformParent;

    public CommandInstantiatePlayerDummy(float _executeTime, Transform _transformParent, string _dummyIDToInstantiate, Vector3 _position) : base(_executeTime)
    {
        dummyIDToInstantiate = _dummyIDToInstantiate;
        position = _position;
        transformParent = _transformParent;
    }

    public override void Execute()
    {
        //Instantiate dummy
        GameObject.Instantiate(RepresentationPool.instance.GetMechaDummyRepresentation(dummyIDToInstantiate), position, Quaternion.identity, transformParent);
    }

    public override void Revert()
    {
    }
}
