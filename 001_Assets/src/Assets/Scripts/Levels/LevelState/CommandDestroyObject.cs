using UnityEngine;

// Command that destroys a scene object once the commands before it have run (e.g. the intro black bars)
public class CommandDestroyObject : Command
{
    private GameObject objectToDestroy;

    public CommandDestroyObject(float _executeTime, GameObject _objectToDestroy) : base(_executeTime)
    {
        objectToDestroy = _objectToDestroy;
    }

    public override void Execute()
    {
        Object.Destroy(objectToDestroy);
    }

    public override void Revert()
    {
    }
}
