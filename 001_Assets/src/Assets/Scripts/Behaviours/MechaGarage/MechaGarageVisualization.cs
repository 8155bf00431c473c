/*
 * Shows a mech in a garage view: the mech is parked at a spawn point, stripped of its in-game
 * behaviour and turned about its vertical axis each frame, with a cube grid copying its rotation.
 * Init caches the mech's three module mount points and hangs the equipped weapon, ability and core
 * visuals on them. UpdateModules rebuilds those visuals after a change. A second mech can be shown
 * in a custom slot, and it turns only while the main mech turns. Two loose module previews, the
 * equipped one and a candidate, are built on the mount points and then moved to their own spawn
 * points, where they spin while startModuleRotating is set.
 */
using Characters;
using Characters.Mechas;
using Modules;
using UnityEngine;

public class MechaGarageVisualization : MonoBehaviour
{
    /// <summary>
    /// Main mech shown at mechSpawnPos. Update stops turning it once it is destroyed, because Unity
    /// makes a destroyed object compare equal to null.
    /// </summary>
    GameObject myMech;
    MechaEntity myMechaEntity;

    /// <summary>
    /// Turn speed shared by both mechs and both module previews. Each frame turns by this value
    /// times Time.deltaTime, so 90 gives a quarter turn per second whatever the frame rate.
    /// </summary>
    [SerializeField] float rotatedDegreesPerSecond;

    /// <summary>
    /// Standalone previews: the equipped module and a candidate module, each reparented under its
    /// own spawn point rather than left on the mech.
    /// </summary>
    GameObject myEquippedModule;
    GameObject myOtherModule;

    [Header("Transform Positions")]
    [SerializeField] Transform mechSpawnPos;
    [SerializeField] Transform EquippedModuleSpawnPos;
    [SerializeField] Transform OtherModuleSpawnPos;
    [SerializeField] GameObject cubeGrid;

    #region  MechModuleTransforms
    /// <summary>
    /// Mount points read from the mech's MechaBehaviour in Init. The attached module visuals and
    /// both previews are first created under these.
    /// </summary>
    Transform moduleWeaponBehaviourTransform;
    Transform moduleAbilityBehaviourTransform;
    Transform moduleCoreBehaviourTransform;
    #endregion

    [Header("Modules")]
    GameObject instantiatedModuleWeapon;
    GameObject instantiatedModuleAbility;
    GameObject instantiatedModuleCore;

    [Header("CustomMech")]
    GameObject myMechInCustom;
    MechaEntity myMechaEntityInCustom;
    [SerializeField] Transform customMechSpawnPos;
    [SerializeField] GameObject customMechCubeGrid;

    /// <summary>
    /// Set by Init and cleared by DestroyMech; gates the turning of both mechs.
    /// </summary>
    [HideInInspector] public bool startRotating;
    /// <summary>
    /// Set when the equipped-module preview is built; gates the turning of both previews.
    /// </summary>
    [HideInInspector] public bool startModuleRotating;

    /// <summary>
    /// Assigning transform.parent keeps the world position just set, so the mech stays exactly on
    /// the spawn point. The grid is lifted 0.98 units above the mech's origin. The mount points
    /// must be cached before InstantiateModules, which parents new visuals under them.
    /// </summary>
    public void Init(GameObject _mech, MechaEntity _mechEnt)
    {
        myMech = _mech;
        myMechaEntity = _mechEnt;
        var myBehaviour = myMech.GetComponent<MechaBehaviour>();
        myMech.transform.position = mechSpawnPos.transform.position;
        myMech.transform.parent = mechSpawnPos.transform;
        cubeGrid.transform.position = myMech.transform.position + new Vector3(0.0f, 0.98f, 0.0f);
        startRotating = true;

        //Store Mech transforms
        moduleWeaponBehaviourTransform = myBehaviour.moduleWeaponBehaviourTransform;
        moduleAbilityBehaviourTransform = myBehaviour.moduleAbilityBehaviourTransform;
        moduleCoreBehaviourTransform = myBehaviour.moduleCoreBehaviourTransform;

        // The mech serves only as a display here: its canvas is hidden and its MechaBehaviour is
        // disabled, so Unity no longer runs that component's Update.
        myBehaviour.ShowInGameCanvas(false);
        myBehaviour.enabled = false;

        InstantiateModules();
    }

    /// <summary>
    /// Same placement as Init, but for the custom slot. It does not start rotation, cache mount
    /// points or add module visuals.
    /// </summary>
    public void InitCustomMech(GameObject _mech, MechaEntity _mechEnt)
    {
        myMechInCustom = _mech;
        myMechaEntityInCustom = _mechEnt;
        var myBehaviour = myMechInCustom.GetComponent<MechaBehaviour>();
        myMechInCustom.transform.position = customMechSpawnPos.transform.position;
        myMechInCustom.transform.parent = customMechSpawnPos.transform;
        customMechCubeGrid.transform.position = myMechInCustom.transform.position + new Vector3(0.0f, 0.98f, 0.0f);

        myBehaviour.ShowInGameCanvas(false);
        myBehaviour.enabled = false;
    }

    /// <summary>
    /// Looks up each prefab by the ID of the module the main mech entity has equipped in that slot.
    /// Init must have run first so that myMechaEntity and the mount points are set.
    /// </summary>
    public void InstantiateModules()
    {
        instantiatedModuleWeapon = Instantiate(RepresentationPool.instance.GetModuleRepresentation(myMechaEntity.equippedWeaponEntity.ID), moduleWeaponBehaviourTransform.transform);
        instantiatedModuleAbility = Instantiate(RepresentationPool.instance.GetModuleRepresentation(myMechaEntity.equippedAbilityEntity.ID), moduleAbilityBehaviourTransform.transform);
        instantiatedModuleCore = Instantiate(RepresentationPool.instance.GetModuleRepresentation(myMechaEntity.equippedCoreModuleEntity.ID), moduleCoreBehaviourTransform.transform);
    }

    /// <summary>
    /// Destroy takes effect only at the end of the frame, so the old and new visuals exist together
    /// briefly. The new ones reflect whatever the entity has equipped now.
    /// </summary>
    public void UpdateModules()
    {
        Destroy(instantiatedModuleWeapon);
        Destroy(instantiatedModuleAbility);
        Destroy(instantiatedModuleCore);
        InstantiateModules();
    }

    private void Update()
    {
        if (startRotating && myMech != null)
        {
            // Turns about the mech's local Y axis. At 45 degrees per second and 60 frames per
            // second this is 0.75 degrees per frame.
            myMech.transform.Rotate(0, rotatedDegreesPerSecond * Time.deltaTime, 0 * Time.deltaTime);
            cubeGrid.transform.rotation = myMech.transform.rotation;

            // The custom mech is turned only inside this block, so it stops when startRotating is
            // off or the main mech is gone.
            if(myMechInCustom != null)
            {
                myMechInCustom.transform.Rotate(0, rotatedDegreesPerSecond * Time.deltaTime, 0 * Time.deltaTime);
                customMechCubeGrid.transform.rotation = myMechInCustom.transform.rotation;
            }
        }

        if (startModuleRotating)
        {
            myEquippedModule.transform.Rotate(0, rotatedDegreesPerSecond * Time.deltaTime, 0 * Time.deltaTime);
            if(myOtherModule != null)
            {
                myOtherModule.transform.Rotate(0, rotatedDegreesPerSecond * Time.deltaTime, 0 * Time.deltaTime);
            }
        }
    }

    public void DestroyMech()
    {
        // Clearing startRotating also stops the custom mech, which turns only while this flag is
        // set.
        Destroy(myMech);
        startRotating = false;
    }

    public void DestroyCustomMech()
    {
        Destroy(myMechInCustom);
    }

    /// <summary>
    /// The prefab comes from the mech entity's equipped module in the slot matching moduleToShow's
    /// kind, not from moduleToShow's own ID. InstantiateOtherModuleToVisualize uses the given ID
    /// instead.
    /// </summary>
    public void InstantiateEquippedModuleToVisualize(ModuleEntity moduleToShow)
    {
        AttackModuleEntity attackModuleToShow = null;
        if (moduleToShow is AttackModuleEntity)
        {
            attackModuleToShow = moduleToShow as AttackModuleEntity;
            if (attackModuleToShow.attackType == AttackModuleType.Weapon)
            {
                myEquippedModule = Instantiate(RepresentationPool.instance.GetModuleRepresentation(myMechaEntity.equippedWeaponEntity.ID), moduleWeaponBehaviourTransform.transform);
            }
            else if (attackModuleToShow.attackType == AttackModuleType.Ability)
            {
                myEquippedModule = Instantiate(RepresentationPool.instance.GetModuleRepresentation(myMechaEntity.equippedAbilityEntity.ID), moduleAbilityBehaviourTransform.transform);
            }
        }
        else if (moduleToShow is CoreModuleEntity)
        {
            myEquippedModule = Instantiate(RepresentationPool.instance.GetModuleRepresentation(myMechaEntity.equippedCoreModuleEntity.ID), moduleCoreBehaviourTransform.transform);
        }



        // Zeroing each child's local position pulls the parts of the model onto the preview's own
        // origin, so it turns in place.
        for (int i = 0; i < myEquippedModule.transform.childCount; i++)
        {
            var modTransform = myEquippedModule.transform.GetChild(i);
            modTransform.transform.localPosition = Vector3.zero;
        }

        // The scale is set while the preview is still under the mount point. The parent assignment
        // below keeps world position, rotation and scale, so the 1.5 vertical stretch is relative
        // to the mount's scale.
        myEquippedModule.transform.localScale = new Vector3(1f, 1.5f, 1f);
        myEquippedModule.transform.position = EquippedModuleSpawnPos.transform.position;
        myEquippedModule.transform.parent = EquippedModuleSpawnPos.transform;

        // Two weapon IDs get a vertical lift above the spawn point, 0.4 units for one and 0.2 for
        // the other. Every other module sits exactly on it.
        if (attackModuleToShow != null)
        {
            if (attackModuleToShow.ID == "mod_ProtonGun")
            {
                myEquippedModule.transform.position = new Vector3(EquippedModuleSpawnPos.transform.position.x, EquippedModuleSpawnPos.transform.position.y + 0.4f, EquippedModuleSpawnPos.transform.position.z);
            }
            else if (attackModuleToShow.ID == "mod_MachineGun")
            {
                myEquippedModule.transform.position = new Vector3(EquippedModuleSpawnPos.transform.position.x, EquippedModuleSpawnPos.transform.position.y + 0.2f, EquippedModuleSpawnPos.transform.position.z);
            }
        }

        // From here on, Update turns this preview every frame, and the candidate preview as well
        // once one exists.
        startModuleRotating = true;
    }

    public void DestroyEquippedModule()
    {
        Destroy(myEquippedModule);
    }

    public void InstantiateOtherModuleToVisualize(ModuleEntity moduleToShow)
    {
        // Only one candidate preview exists at a time: the previous one is destroyed before the
        // new one is built.
        DestroyOtherModule();

        AttackModuleEntity attackModuleToShow = null;
        if (moduleToShow is AttackModuleEntity)
        {
            attackModuleToShow = moduleToShow as AttackModuleEntity;
            if (attackModuleToShow.attackType == AttackModuleType.Weapon)
            {
                myOtherModule = Instantiate(RepresentationPool.instance.GetModuleRepresentation(moduleToShow.ID), moduleWeaponBehaviourTransform.transform);
            }
            else if (attackModuleToShow.attackType == AttackModuleType.Ability)
            {
                myOtherModule = Instantiate(RepresentationPool.instance.GetModuleRepresentation(moduleToShow.ID), moduleAbilityBehaviourTransform.transform);
            }
        }
        else if (moduleToShow is CoreModuleEntity)
        {
            myOtherModule = Instantiate(RepresentationPool.instance.GetModuleRepresentation(moduleToShow.ID), moduleCoreBehaviourTransform.transform);
        }


        // Same layout steps as the equipped preview, including the scale, child reset and ID
        // lifts, but placed at OtherModuleSpawnPos.
        for (int i = 0; i < myOtherModule.transform.childCount; i++)
        {
            var modTransform = myOtherModule.transform.GetChild(i);
            modTransform.transform.localPosition = Vector3.zero;
        }

        myOtherModule.transform.localScale = new Vector3(1f, 1.5f, 1f);
        myOtherModule.transform.position = OtherModuleSpawnPos.transform.position;
        myOtherModule.transform.parent = OtherModuleSpawnPos.transform;

        if (attackModuleToShow != null)
        {
            if (attackModuleToShow.ID == "mod_ProtonGun")
            {
                myOtherModule.transform.position = new Vector3(OtherModuleSpawnPos.transform.position.x, OtherModuleSpawnPos.transform.position.y + 0.4f, OtherModuleSpawnPos.transform.position.z);
            }
            else if (attackModuleToShow.ID == "mod_MachineGun")
            {
                myOtherModule.transform.position = new Vector3(OtherModuleSpawnPos.transform.position.x, OtherModuleSpawnPos.transform.position.y + 0.2f, OtherModuleSpawnPos.transform.position.z);
            }
        }
    }

    public void DestroyOtherModule()
    {
        if (myOtherModule != null)
        {
            Destroy(myOtherModule);
        }
    }
}
