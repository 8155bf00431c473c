/*
 * Gives the player a random module on Execute. It prints the gain and plays the positive sound
 * first. It then adds the module to the inventory or, if the inventory is full for that module,
 * opens the substitution menu with it.
 */
using Characters;
using Modules;
using UnityEngine;

namespace EventCommandsEffects
{
    public class EventCommandWinModule : Command
    {
        EventUIManager eventUIManager;
        ModuleEntity moduleGained;
        public EventCommandWinModule(float _executeTime, EventUIManager _eventUIManager) : base(_executeTime) 
        {
            this.eventUIManager = _eventUIManager;
        }

        public override void Execute()
        {
            // The module is chosen before the fullness check, so the message names it even when it
            // goes to the substitution menu instead of the inventory.
            moduleGained = eventUIManager.currentRunManager.MyEntity.PickARandomModule(false);
            eventUIManager.PrintEventOptionEffect(LocalizationManager.GetLocalizedValue("ModuleGained", eventUIManager.eventText) + " <#56DFE8>" + LocalizationManager.GetLocalizedValue(moduleGained.Data.moduleName, eventUIManager.eventText) + "</color>\n");
            SoundManager.Instance.PlaySound("EventPositiveEffect_sound");

            if (!eventUIManager.currentRunManager.MyEntity.currentInventory.CheckIfFullInventory(moduleGained))
            {
                eventUIManager.currentRunManager.MyEntity.currentInventory.AddEquipment(moduleGained);
            }
            else
            {
                eventUIManager.currentRunManager.InstantiateSubstitutionMenu(moduleGained);
            }
        }
        public override void Revert()
        {
        }
    }
}
