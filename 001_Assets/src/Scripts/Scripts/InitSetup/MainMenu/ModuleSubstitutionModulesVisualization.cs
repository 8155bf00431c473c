/*
 * Builds and spins 3D previews of two modules side by side: the one being replaced and a
 * candidate. Init places the equipped module first, and InstantiateOtherModuleToVisualize copies
 * that module's rotation, so the equipped preview must exist before a candidate is shown. Both
 * previews are placed the same way: taken from RepresentationPool by module ID, children centred,
 * stretched vertically, snapped to a spawn point and raised for two module IDs. Update turns
 * whichever previews still exist while startModuleRotating is set, and the Destroy methods remove
 * them.
 */
using Modules;
using UnityEngine;
using UnityEngine.UI;

public class ModuleSubstitutionModulesVisualization: MonoBehaviour
{
    /// <summary>
    /// Rotation speed around the Y axis in degrees per second, scaled by frame time in Update so
    /// the spin rate does not depend on frame rate.
    /// </summary>
    [SerializeField]
    float rotatedDegreesPerSecond;
    /// <summary>
    /// Preview of the module being replaced. Both preview fields keep their reference after
    /// Destroy, but Unity's null check treats destroyed objects as null, so Update and the Destroy
    /// methods skip them afterwards.
    /// </summary>
    GameObject myModuleToChange;
    GameObject myOtherModule;

    [Header("Transform Positions")]
    [SerializeField]
    Transform EquippedModuleSpawnPos;
    [SerializeField]
    Transform OtherModuleSpawnPos;
    [SerializeField]
    GameObject cubeGrid;

    [HideInInspector]
    public bool startModuleRotating;

    public void Init(ModuleEntity moduleToChange)
    {
        InstantiateModuleToChangeToVisualize(moduleToChange);
    }


    void Update()
    {
        if (startModuleRotating)
        {
            if (myModuleToChange != null)
            {
                // Turns the preview about its local Y axis. For example, 90 degrees per second at
                // 0.02 seconds per frame gives 1.8 degrees this frame.
                myModuleToChange.transform.Rotate(0, rotatedDegreesPerSecond * Time.deltaTime, 0 * Time.deltaTime);
            }
            if (myOtherModule != null)
            {
                myOtherModule.transform.Rotate(0, rotatedDegreesPerSecond * Time.deltaTime, 0 * Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// The previous equipped preview is not destroyed here, so replacing it needs
    /// DestroyEquippedModule first or the old object stays in the scene. Weapon and Ability modules
    /// both use the same instantiation.
    /// </summary>
    public void InstantiateModuleToChangeToVisualize(ModuleEntity moduleToShow)
    {

        AttackModuleEntity attackModuleEntity = null;
        if (moduleToShow is AttackModuleEntity)
        {
            attackModuleEntity = moduleToShow as AttackModuleEntity;
            if (attackModuleEntity.attackType == AttackModuleType.Weapon)
            {
                myModuleToChange = Instantiate(RepresentationPool.instance.GetModuleRepresentation(moduleToShow.ID), EquippedModuleSpawnPos.transform);
            }
            else if (attackModuleEntity.attackType == AttackModuleType.Ability)
            {
                myModuleToChange = Instantiate(RepresentationPool.instance.GetModuleRepresentation(moduleToShow.ID), EquippedModuleSpawnPos.transform);
            }
        }
        else if (moduleToShow is CoreModuleEntity)
        {
            myModuleToChange = Instantiate(RepresentationPool.instance.GetModuleRepresentation(moduleToShow.ID), EquippedModuleSpawnPos.transform);
        }
        // Moves each child onto the prefab root so the model's pieces sit on the pivot it rotates
        // around.
        for (int i = 0; i < myModuleToChange.transform.childCount; i++)
        {
            myModuleToChange.transform.GetChild(i).transform.localPosition = Vector3.zero;
        }
        myModuleToChange.transform.localScale = new Vector3(1, 1.5f, 1);
        // Snaps the preview onto the spawn point in world space, overriding any offset the prefab
        // root carried.
        myModuleToChange.transform.position = EquippedModuleSpawnPos.transform.position;
        myModuleToChange.transform.parent = EquippedModuleSpawnPos.transform;

        // Two attack modules get a vertical lift above the spawn point. With the spawn point at y
        // = 1, mod_ProtonGun ends at y = 1.4 and mod_MachineGun at y = 1.2.
        if (attackModuleEntity != null)
        {
            if (attackModuleEntity.ID == "mod_ProtonGun")
            {
                myModuleToChange.transform.position = new Vector3(EquippedModuleSpawnPos.transform.position.x, EquippedModuleSpawnPos.transform.position.y + 0.4f, EquippedModuleSpawnPos.transform.position.z);

            }
            else if (attackModuleEntity.ID == "mod_MachineGun")
            {
                myModuleToChange.transform.position = new Vector3(EquippedModuleSpawnPos.transform.position.x, EquippedModuleSpawnPos.transform.position.y + 0.2f, EquippedModuleSpawnPos.transform.position.z);
            }
        }
        // Turns on the shared flag, which also makes the candidate preview spin once it exists.
        startModuleRotating = true;
    }

    public void DestroyEquippedModule()
    {
        if (myModuleToChange != null)
        {
            Destroy(myModuleToChange);
        }
    }

    public void InstantiateOtherModuleToVisualize(ModuleEntity moduleToShow)
    {
        // Removes the previous candidate first, so at most one candidate preview exists at a time.
        DestroyOtherModule();
        AttackModuleEntity attackModuleEntity = null;
        if (moduleToShow is AttackModuleEntity)
        {
            attackModuleEntity = moduleToShow as AttackModuleEntity;
            if (attackModuleEntity.attackType == AttackModuleType.Weapon)
            {
                myOtherModule = Instantiate(RepresentationPool.instance.GetModuleRepresentation(moduleToShow.ID), OtherModuleSpawnPos.transform);
            }
            else if (attackModuleEntity.attackType == AttackModuleType.Ability)
            {
                myOtherModule = Instantiate(RepresentationPool.instance.GetModuleRepresentation(moduleToShow.ID), OtherModuleSpawnPos.transform);
            }
        }
        else if (moduleToShow is CoreModuleEntity)
        {
            myOtherModule = Instantiate(RepresentationPool.instance.GetModuleRepresentation(moduleToShow.ID), OtherModuleSpawnPos.transform);
        }
        for (int i = 0; i < myOtherModule.transform.childCount; i++)
        {
            myOtherModule.transform.GetChild(i).transform.localPosition = Vector3.zero;
        }
        myOtherModule.transform.localScale = new Vector3(1, 1.5f, 1);
        myOtherModule.transform.position = OtherModuleSpawnPos.transform.position;
        // Reads myModuleToChange's rotation, so this throws if no equipped preview exists. Copying
        // it keeps both previews facing the same way, and they stay in step because Update turns
        // both by the same amount.
        myOtherModule.transform.rotation = myModuleToChange.transform.rotation;
        myOtherModule.transform.parent = OtherModuleSpawnPos.transform;
        if (attackModuleEntity != null)
        {
            if (attackModuleEntity.ID == "mod_ProtonGun")
            {
                myOtherModule.transform.position = new Vector3(OtherModuleSpawnPos.transform.position.x, OtherModuleSpawnPos.transform.position.y + 0.4f, OtherModuleSpawnPos.transform.position.z);

            }
            else if (attackModuleEntity.ID == "mod_MachineGun")
            {
                myOtherModule.transform.position = new Vector3(OtherModuleSpawnPos.transform.position.x, OtherModuleSpawnPos.transform.position.y + 0.2f, OtherModuleSpawnPos.transform.position.z);
            }
        }
    }

    public void DestroyOtherModule()
    {
        if(myOtherModule != null)
        {
            Destroy(myOtherModule);
        }
    }

    /// <summary>
    /// Clears both previews but leaves this component and its spawn points in place.
    /// </summary>
    public void DestroyGO()
    {
        DestroyEquippedModule();
        DestroyOtherModule();
    }
}
