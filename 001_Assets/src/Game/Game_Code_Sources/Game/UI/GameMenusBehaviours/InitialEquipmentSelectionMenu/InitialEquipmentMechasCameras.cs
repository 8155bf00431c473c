/*
 * Spins the mecha previews for the initial equipment menu. Init gives each of the three cameras
 * one mecha and the shared starting rotation offset, then turns rotation on. After that, every
 * physics step reads the menu's posMechaToRotate and turns only that camera's mecha. UpdateModules
 * and ResetRotations pass the call on to every camera in the array.
 */
using Characters;
using DeckRX.ZaltaVio;
using UI.GameMenusBehaviours.InitialEquipmentSelectionMenu.MechaCameras;
using UnityEngine;

public class InitialEquipmentMechasCameras : MonoBehaviour
{
    [SerializeField] InitialEquipmentMechaCamera[] _cameras;

    [SerializeField] int mechasOffsetInitialRotation;

    [SerializeField] float rotatedDegreesPerSecond;
    InitialEquipmentSelectionMenuBehaviour myInitialEquipment;


    bool startRotating = false;

    public void Init(MechaEntity _mechEnt1, MechaEntity _mechEnt2, MechaEntity _mechEnt3, InitialEquipmentSelectionMenuBehaviour _myInitialEquipment)
    {
        myInitialEquipment = _myInitialEquipment;

        _cameras[0].Init(_mechEnt1, mechasOffsetInitialRotation);
        _cameras[1].Init(_mechEnt2, mechasOffsetInitialRotation);
        _cameras[2].Init(_mechEnt3, mechasOffsetInitialRotation);

        startRotating = true;
    }


    public void UpdateModules()
    {
        for (int i = 0; i < _cameras.Length; i++)
        {
            _cameras[i].UpdateModules();
        }
    }

    private void FixedUpdate()
    {
        if (startRotating)
        {
            // posMechaToRotate counts slots from 1 and uses 0 for none. For example, 2 gives index
            // 1, the second camera, and 0 gives -1, so nothing turns.
            int index = (myInitialEquipment.posMechaToRotate) - 1;

            if (index >= 0)
            {
                // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so the per-second
                // speed is scaled to one physics step.
                float _degreesToRotate = rotatedDegreesPerSecond * Time.deltaTime;
                _cameras[index].RotateMecha(_degreesToRotate);
            }
        }
    }

    public void ResetRotations()
    {
        for (int i = 0; i < _cameras.Length; i++)
        {
            _cameras[i].ResetRotation();
        }
    }
}
