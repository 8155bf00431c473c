/*
 * Builds a preview of one mecha and its three equipped modules in front of a camera that renders
 * into a render texture, and lets the menu spin that preview. Init must run first: it spawns the
 * mecha model under the spawn point, reads the three module anchors from its MechaBehaviour and
 * then calls InstantiateModules. UpdateModules swaps the module models after equipment changes.
 * RotateMecha and ResetRotation turn the model and toggle highlight colors on the background
 * through a shared MaterialPropertyBlock.
 */
using Characters;
using Characters.Mechas;
using Cysharp.Text;
using BraraVio.Unity.Runtime.Utils;
using UnityEngine;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu.MechaCameras
{
    public class InitialEquipmentMechaCamera : MonoBehaviour
    {
        /// <summary>
        /// Shader property IDs are looked up once here and used for the highlight colors written in
        /// RotateMecha.
        /// </summary>
        private static readonly int mat_ColorTop = Shader.PropertyToID("_ColorTop");
        private static readonly int mat_ColorBottom = Shader.PropertyToID("_ColorBottom");
        [SerializeField] private Transform _spawnPoint;
        [SerializeField] private MeshRenderer _background;
        [SerializeField] private Camera _camera;
        [SerializeField] private RenderTexture _targetTexture;
        [SerializeField] private GameObject _prefabCubeGrid;
        [SerializeField] private Color _highlightColorTop;
        [SerializeField] private Color _highlightColorBottom;
        [SerializeField] private bool _debugApplyColors;

        /// <summary>
        /// Yaw in degrees that Init applies and that ResetRotation returns to.
        /// </summary>
        private float _mechasOffsetInitialRotation;
        private MechaEntity _mechaEntity;

        private GameObject _mechaGO;
        private Transform _anchorModuleWeapon;
        private Transform _anchorModuleAbility;
        private Transform _anchorModuleCore;

        private GameObject _instantiatedModuleWeapon;
        private GameObject _instantiatedModuleAbility;
        private GameObject _instantiatedModuleCore;


        private MaterialPropertyBlock _propertyBlock;

        public void Init(MechaEntity mecha, float mechasOffsetInitialRotation)
        {
            _mechaEntity = mecha;
            _mechasOffsetInitialRotation = mechasOffsetInitialRotation;
            _camera.targetTexture = _targetTexture;
            // The property block is created here, so RotateMecha and ResetRotation fail if they
            // are called before Init.
            _propertyBlock = new MaterialPropertyBlock();

            _mechaGO = Instantiate(RepresentationPool.instance.GetMechaRepresentation(mecha.iD),
                _spawnPoint);

            _mechaGO.GetComponent<MechaColorModelInstantiator>().Init(mecha, false);

            Quaternion offsetRot = Quaternion.Euler(0, mechasOffsetInitialRotation, 0);

            MechaBehaviour mechaBehaviour = _mechaGO.GetComponent<MechaBehaviour>();

            Transform trans = mechaBehaviour.transform;
            trans.localPosition = Vector3.zero;
            // This sets the world rotation after parenting. For example, an offset of 30 gives
            // Euler(0, 30, 0).
            trans.rotation = offsetRot;

            // Reference grid on the ground
            Instantiate(
                _prefabCubeGrid,
                _spawnPoint.position + new Vector3(0f, 0.98f, 0f),
                offsetRot,
                trans);

            // The module anchors come from the spawned MechaBehaviour, so InstantiateModules
            // depends on these assignments having run.
            _anchorModuleWeapon = mechaBehaviour.moduleWeaponBehaviourTransform;
            _anchorModuleAbility = mechaBehaviour.moduleAbilityBehaviourTransform;
            _anchorModuleCore = mechaBehaviour.moduleCoreBehaviourTransform;

            // Hiding the in-game canvas and disabling the behaviour keeps the preview from showing
            // that canvas and stops the behaviour's Unity update callbacks.
            mechaBehaviour.ShowInGameCanvas(false);
            mechaBehaviour.enabled = false;

            InstantiateModules();
        }

        /// <summary>
        /// Each model is looked up by the ID of the mecha's currently equipped module and parented
        /// to its anchor, so it follows the mecha's rotation.
        /// </summary>
        public void InstantiateModules()
        {
            RepresentationPool repPool = RepresentationPool.instance;
            _instantiatedModuleWeapon = Instantiate(
                repPool.GetModuleRepresentation(_mechaEntity.equippedWeaponEntity.ID),
                _anchorModuleWeapon);

            _instantiatedModuleAbility = Instantiate(
                repPool.GetModuleRepresentation(_mechaEntity.equippedAbilityEntity.ID),
                _anchorModuleAbility);

            _instantiatedModuleCore = Instantiate(
                repPool.GetModuleRepresentation(_mechaEntity.equippedCoreModuleEntity.ID),
                _anchorModuleCore);
        }

        /// <summary>
        /// Destroy removes the old models only at the end of the frame. For the rest of this frame
        /// the old and new models exist side by side.
        /// </summary>
        public void UpdateModules()
        {
            Destroy(_instantiatedModuleWeapon);
            Destroy(_instantiatedModuleAbility);
            Destroy(_instantiatedModuleCore);
            InstantiateModules();
        }

        /// <summary>
        /// Rotation accumulates around the local Y axis. Every call also rewrites the highlight
        /// colors on the background.
        /// </summary>
        public void RotateMecha(float amount)
        {
            _mechaGO.transform.Rotate(0, amount, 0);
            _propertyBlock.SetColor(mat_ColorTop, _highlightColorTop);
            _propertyBlock.SetColor(mat_ColorBottom, _highlightColorBottom);
            _background.SetPropertyBlock(_propertyBlock);
        }

        public void ResetRotation()
        {
            _mechaGO.transform.rotation = Quaternion.Euler(0, _mechasOffsetInitialRotation, 0);
            // Reading the block and then clearing it writes back an empty block, which removes the
            // highlight colors set by RotateMecha.
            _background.GetPropertyBlock(_propertyBlock);
            _propertyBlock.Clear();
            _background.SetPropertyBlock(_propertyBlock);
        }
    }
}
