/*
 * Instantiates an effect prefab in one of two modes chosen by the constructor. The first mode
 * places it at a stored world position and rotation with no parent. The second spawns it as a
 * child of a transform and, unless told to stay as a child, detaches it at once. A detached effect
 * keeps the pose it got from the parent but no longer follows it.
 */
using UnityEngine;

public class CommandInstantiateFX : Command
{
    GameObject FxIdToInstantiate;

    Vector3 position;
    Quaternion rotation;
    Transform transformParent;

    bool parentPositionAndRotation;
    GameObject ob;
    bool shouldStayAsChild;

    public CommandInstantiateFX(float _executeTime, Transform _transformParent, GameObject _FxIdToInstantiate, Vector3 _position, Quaternion _rotation) : base(_executeTime)
    {
        FxIdToInstantiate = _FxIdToInstantiate;
        position = _position;
        transformParent = _transformParent;
        rotation = _rotation;
        parentPositionAndRotation = true;
    }

    public CommandInstantiateFX(float _executeTime, Transform _transformParent, GameObject _FxIdToInstantiate, bool _shouldStayAsChild = false) : base(_executeTime)
    {
        FxIdToInstantiate = _FxIdToInstantiate;

        transformParent = _transformParent;
        parentPositionAndRotation = false;
        shouldStayAsChild = _shouldStayAsChild;
    }

    public override void Execute()
    {
        // The constructors set this flag: true for the position and rotation overload, false for
        // the parent overload.
        if (parentPositionAndRotation)
        {
            ob = GameObject.Instantiate(FxIdToInstantiate, position, rotation);
        }
        else
        {
            ob = GameObject.Instantiate(FxIdToInstantiate, transformParent);
            if (!shouldStayAsChild)
            {
                // Clearing the parent keeps the world pose the effect got from the parent, so the
                // effect stays put when the parent later moves.
                ob.transform.parent = null;
            }

        }
    }

    public override void Revert()
    {
    }
}
