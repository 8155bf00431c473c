using System;
using System.Collections.Generic;
using TMPro;

namespace IgnitedSteel.Host
{
    /// <summary>
    /// What the missing scenes and prefabs hold, as data for the engine stand-in (keys are "Type.field"): the components
    /// of prefabs and parts, which parts are hidden at first, how many elements a filled list has, the plain values that
    /// a prefab sets, and the animation events that the game relies on.
    /// </summary>
    public static class PrefabData
    {
        // Prefabs and parts that must carry a subclass of what the code asks for, or more than one component (each element's, for a
        // list); by its name, a scene object's other components.
        public static readonly Dictionary<string, Type[]> Components = new Dictionary<string, Type[]>
        {
            ["MasterUI"] = new[] { typeof(UnityEngine.Canvas) },
            ["MasterController.loadingScreen"] = new[] { typeof(InitialLoadingScreen) },
            ["MasterController.prefab_RepresentationPool"] = new[] { typeof(RepresentationPool) },
            // Star map travel: the saving message's clip ends by destroying it
            ["RepresentationPool.prefab_MessageSaveGame"] = new[] { typeof(DestroyFXAnim) },
            // Event: each option button
            ["EventUIManager.optionsButtons"] = new[] { typeof(EventNodeOption), typeof(UnityEngine.UI.Button) },
            // Combat level
            ["RepresentationPool.tileFireEffect"] = new[] { typeof(TileElementBehaviourEffect) },
            ["RepresentationPool.tileIceEffect"] = new[] { typeof(TileElementBehaviourEffect) },
            ["RepresentationPool.tileHealthPackEffect"] = new[] { typeof(TileElementBehaviourEffect) },
            ["RepresentationPool.tileEnemyInstantiator"] = new[] { typeof(TileElementBehaviourSpawner) },
            ["RepresentationPool.tileInstantiatorBeacon"] = new[] { typeof(TileElementBehaviourInstantiatorBeacon) },
            ["RepresentationPool.playerDestroyObjectiveTile"] = new[] { typeof(TileElementBehaviourLevelObjective) },
            ["RepresentationPool.playerDefendObjectiveTile"] = new[] { typeof(TileElementBehaviourLevelObjective) },
            ["RepresentationPool.playerFleeObjectiveTile"] = new[] { typeof(TileElementBehaviourLevelObjective) },
            ["RepresentationPool.destroyableObstacle*"] = new[] { typeof(TileElementBehaviourDamageable) },
            ["RepresentationPool.rbt_Boss*"] = new[] { typeof(Characters.Enemies.BossBehaviour) },
            ["CharacterBehaviour.spritesContainers"] = new[] { typeof(UnityEngine.SpriteRenderer) },
            // Player's turn
            ["AttackModeUI.modulesButtons"] = new[] { typeof(PlayerControl.UIModuleButtonBehaviour) },
            // Hangar, New Game+
            ["InitialEquipmentSelectionMenu_NewGamePlus.newGamePlusPanel"] = new[] { typeof(NGPModifierPanelUI) },
            // Pause menus
            ["RunUIManager.pauseMenu"] = new[] { typeof(PauseMenuBehaviour) },
            ["UIManager.pauseMenu"] = new[] { typeof(PauseMenuBehaviour) },
            // Credits: the panels in their order
            ["CreditsUi.panels[0]"] = new[] { typeof(UI.Credits.Panels.CreditsPanel_BackgroundTransition) },
            ["CreditsUi.panels[1]"] = new[] { typeof(UI.Credits.Panels.CreditsPanel_Logo) },
            ["CreditsUi.panels[2]"] = new[] { typeof(UI.Credits.Panels.CreditsPanel_Teams) },
            ["CreditsUi.panels[3]"] = new[] { typeof(UI.Credits.Panels.CreditsPanel_Members) },
            ["CreditsUi.panels[4]"] = new[] { typeof(UI.Credits.Panels.CreditsPanel_ThanksForPlaying) },
            // Garage: each module place
            ["GarageMenuBehaviour.allmodulesPlaces"] = new[] { typeof(SelectModule), typeof(UnityEngine.UI.Button) },
            // Pilot join: each pilot offered
            ["PilotJoinRequestPopupBehaviour._selectButtons"] = new[] { typeof(UI.HUD_Elements.PilotJoinRequest.PilotJoinRequestSelectButton), typeof(UnityEngine.UI.Button) },
        };

        // Parts that a prefab holds under its root (each element's, for a list): field or "Type.prefix*" → the part's name and components.
        public static readonly Dictionary<string, (string name, Type[] components)> PrefabParts = new Dictionary<string, (string, Type[])>
        {
            // Combat level
            ["RepresentationPool.obstacle*"] = ("sprite", new[] { typeof(ObstacleSpritesViewer), typeof(UnityEngine.SpriteRenderer) }),
            // Player's turn
            ["RepresentationPool.prefab_separatorBar"] = ("line", new[] { typeof(UnityEngine.RectTransform), typeof(UnityEngine.UI.Image) }),
        };

        // Parts of a prefab that it holds hidden until the code shows them.
        public static readonly string[] HiddenParts =
        {
            "MainMenuBehaviour.continueGameButton", "MainMenuBehaviour.replayTutorialButton", "MainMenuBehaviour.confirmNewGamePanel",
            "DialogBehaviour.blackBackground", "DialogBehaviour.IncomingTransmission", "DialogBehaviour.dialogObject", "DialogBehaviour.IgnitedSteelLogo",
            "DialogBehaviour.nextLineIcon",
            // Event
            "EventUIManager.optionsButtons", "EventUIManager.endEventButton",
            // Store
            "ShopUIManager.generalConfirmation", "ShopUIManager.modulecontainer", "ShopUIManager.contractConfirmation", "ShopUIManager.healUpConfirmation",
            "ShopUIManager.notEnoughMoneyPanel", "ShopUIManager.sellModulesConfirmation", "ShopUIManager.sellModulesConfirmationButtons",
            "ShopUIManager.contractReplaceConfirmationPanel", "BaseStoreButton.moduleImageSoldOut",
            // Contracts
            "ChooseContractAtTheStartOfTheAct.contractConfirmation", "CurrentContractInfo.panelContractCompleted", "CurrentContractInfo.panelContractFailed",
            // Combat level
            "UIManager.currentAttackModeUI", "UIManager.pauseMenu", "CharacterBehaviour.infoFlag",
            // Hangar
            "InitialEquipmentSelectionMenuBehaviour.modulesSelectionParent", "InitialEquipmentSelectionMenuBehaviour._panelPilot",
            "InitialEquipmentSelectionMenuBehaviour._panelMecha", "InitialEquipmentSelectionMenuBehaviour._panelPack",
            "InitialEquipmentSelectionMenuBehaviour.confirmCancelChangesPanel", "InitialEquipmentSelectionMenuBehaviour.confirmBackPanel",
            "InitialEquipmentSelectionMenuBehaviour._popupCustomizePilotName", "InitialEquipmentSelectionMenuBehaviour._panelNewGamePlus",
            "InitialEquipmentSelectionMenu_NewGamePlus.newGamePlusPanel", "InitialEquipmentSelectionMenu_NewGamePlus.closeNGPButton",
            "InitialEquipmentSelectionMenu_NewGamePlus.nGPBackground",
            // Options
            "GameOptionsBehaviour.confirmBackWithoutSavingChangesPanel", "GameOptionsBehaviour.confirmResetValuesPanel",
            // Pause menus
            "RunUIManager.pauseMenu", "PauseMenuBehaviour.confirmPanel",
            // Achievements: the popup without a reward, the hangar's gallery
            "UnlockAchievementUIBehaviour.panelNoUnlock", "InitialEquipmentSelectionMenu_Achievements.achievementPanel",
            "InitialEquipmentSelectionMenu_Achievements.achievementBackground", "InitialEquipmentSelectionMenu_Achievements.closeAchievementButton",
            "InitialEquipmentSelectionMenu_Achievements.newAchievementFeedback",
            // Rewards
            "UIRewardBehaviour.confirmLeavePanel", "ModuleSubstitutionBehaviourMenu.confirmChangePanel",
            // Garage
            "GarageMenuBehaviour.inventoryPanel", "GarageMenuBehaviour._mechaSwapPilotPopup",
            // Level-up perks and pilot join: the victory panel's popups
            "VictoryPanelUI._pilotProgressionPopup", "VictoryPanelUI._pilotJoinRequestPopup",
            // Run end: the bosses and enemies met, the unlocks
            "RunEndMenuBehaviour.bosses", "RunEndMenuBehaviour.enemies", "RunEndMenuBehaviour.unlockedElementsPanel",
        };

        // Parts that sit inside another part of the same object (field → that part's field).
        public static readonly Dictionary<string, string> PartParents = new Dictionary<string, string>
        {
            ["MainMenuBehaviour.confirmNewGameButton"] = "confirmNewGamePanel", ["MainMenuBehaviour.cancelNewGameButton"] = "confirmNewGamePanel",
            // Options: each confirmation's cancel button
            ["GameOptionsBehaviour.cancelBackButton"] = "confirmBackWithoutSavingChangesPanel", ["GameOptionsBehaviour.cancelResetValuesButton"] = "confirmResetValuesPanel",
            // Pause menus: the confirmation
            ["PauseMenuBehaviour.confirmButton"] = "confirmPanel", ["PauseMenuBehaviour.confirmText"] = "confirmPanel", ["PauseMenuBehaviour.cancelButton"] = "confirmPanel",
            // Achievements: the popup's two panels, the gallery's list
            ["UnlockAchievementUIBehaviour.achievementImage"] = "panelUnlock", ["UnlockAchievementUIBehaviour.achievementNameText"] = "panelUnlock",
            ["UnlockAchievementUIBehaviour.achievementDescriptionText"] = "panelUnlock", ["UnlockAchievementUIBehaviour.rewardImage"] = "panelUnlock",
            ["UnlockAchievementUIBehaviour.rewardTitle"] = "panelUnlock", ["UnlockAchievementUIBehaviour.rewardText"] = "panelUnlock",
            ["UnlockAchievementUIBehaviour._textUnlockSubtitle"] = "panelUnlock", ["UnlockAchievementUIBehaviour.achievementImageNoUnlock"] = "panelNoUnlock",
            ["UnlockAchievementUIBehaviour.achievementNameTextNoUnlock"] = "panelNoUnlock", ["UnlockAchievementUIBehaviour.achievementDescriptionTextNoUnlock"] = "panelNoUnlock",
            ["InitialEquipmentSelectionMenu_Achievements.achievementsPanel"] = "achievementPanel", ["InitialEquipmentSelectionMenu_Achievements.achievementsScrollbar"] = "achievementPanel",
            ["InitialEquipmentSelectionMenu_Achievements.achievementsUnlockedText"] = "achievementPanel",
            // Tooltips
            ["TooltipManager.titleText"] = "tooltipPanel", ["TooltipManager.descriptionText"] = "tooltipPanel",
        };

        // Arrays and lists that a prefab fills: how many elements it holds ("Type.prefix*": each list of objects of that type named so).
        public static readonly Dictionary<string, int> ListSizes = new Dictionary<string, int>
        {
            ["GameOptionsBehaviour.speedButtonsList"] = 3,
            ["RepresentationPool.*"] = 1,
            ["RepresentationPool.skyboxList"] = 4,
            ["RepresentationPool.mecha*"] = 8,
            ["InitialEquipmentMechasCameras._cameras"] = 3,
            // Star map travel
            ["TweenLauncher.tweensToLaunch"] = 4,
            // The reward screen's way back to the map; rewards: an act's most modules a combat gives, one more with Aaliyah
            ["UIRewardBehaviour.moduleContainers"] = 4,
            // Event
            ["EventUIManager.optionsButtons"] = 3,
            // Combat level
            ["ObstacleSpritesViewer.spriteSixteen"] = 16, ["CharacterBehaviour.spritesContainers"] = 1,
            ["RepresentationPool.Portrait_Backgrounds"] = 3,
            // Player's turn
            ["AttackModeUI.actionsButtons"] = 3, ["AttackModeUI.modulesButtons"] = 2, ["UIManager.speedButtonsList"] = 3,
            // Combat's end
            ["TweenSequencer.tweensArray"] = 1,
            // Hangar: the mech colour buttons
            ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons"] = 14,
            // Credits
            ["CreditsUi.panels"] = 5,
            // Garage: the three mechs' equipped modules, then five of the inventory; the other two mechs to swap pilots with
            ["GarageMenuBehaviour.allmodulesPlaces"] = 8, ["MechaPilotSwapPopupBehaviour._swapPilotButtons"] = 2, ["MechaPilotSwapButton._perkIcons"] = 3,
            // Level-up perks: three perks offered; pilot join: three pilots offered, the three mechs' pilots to replace, a pilot's perks
            ["PilotLevelProgressionPopupBehaviour._perkChoices"] = 3, ["PilotJoinRequestPopupBehaviour._selectButtons"] = 3,
            ["PilotJoinRequestPopupBehaviour._replacementButtons"] = 3, ["PilotJoinRequestSelectButton._perkIcons"] = 3, ["PilotJoinRequestReplaceButton._perkIcons"] = 3,
            // Run end: the three bosses, a place for each kind of enemy
            ["RunEndMenuBehaviour.bosses"] = 3, ["RunEndMenuBehaviour.enemies"] = 19,
        };

        // Prefab registries: every object field holds a prefab.
        public static readonly string[] PrefabHolders = { "RepresentationPool" };

        // Exceptions to "a field whose name holds 'pref' holds a prefab, any other is a part of its object".
        public static readonly string[] PrefabFields = { "MasterController.loadingScreen", "UIRewardBehaviour.garageGridModel" };
        public static readonly string[] PartFields = { };

        // Public fields that the code fills itself before it reads them.
        public static readonly string[] EmptyFields = { "GarageMenuBehaviour.currentRunManager", "RunNode.childModelToInstantiate" };

        // Abstract field types → the concrete type the prefabs hold.
        public static readonly Dictionary<Type, Type> ConcreteTypes = new Dictionary<Type, Type>
        {
            [typeof(TMP_Text)] = typeof(TextMeshProUGUI),
        };

        // Plain values that a prefab sets ("Type.field", or "Type.list[i].member" for an element's member).
        public static readonly Dictionary<string, object> Values = new Dictionary<string, object>
        {
            ["MapGeneratorBehaviour.minNumberNodesStarting"] = 2, ["MapGeneratorBehaviour.maxNumberNodesStarting"] = 4,
            ["MapGeneratorBehaviour.minNumberNodesPreBoss"] = 2, ["MapGeneratorBehaviour.maxNumberNodesPreBoss"] = 4,
            ["MapGeneratorBehaviour.horizontalDistanceBetweenLayers"] = 10f, ["MapGeneratorBehaviour.verticalDistanceBetweenNodes"] = 8f,
            ["MapGeneratorBehaviour.minNodesRandomPositionHorizontal"] = -1f, ["MapGeneratorBehaviour.maxNodesRandomPositionHorizontal"] = 1f,
            ["MapGeneratorBehaviour.minNodesRandomPositionVertical"] = -1f, ["MapGeneratorBehaviour.maxNodesRandomPositionVertical"] = 1f,
            ["MapGeneratorBehaviour.minNodeRandomScale"] = 1f, ["MapGeneratorBehaviour.maxNodeRandomScale"] = 1f,
            ["MapGeneratorBehaviour.maxPathAttempts"] = 20,
            // Star map travel
            ["RunMapSpaceshipBehaviour.movementVelocity"] = 10f, ["RunMapSpaceshipBehaviour.rotationVelocity"] = 5f,
            ["RunMapSpaceshipBehaviour.initialPositionLeftDisplacement"] = 5f, ["RunMapSpaceshipBehaviour.constantLeftOffset"] = 2f,
            ["RunCameraBehaviour.cameraMovementVelocity"] = 20f, ["RunCameraBehaviour.cameraLerpVelocity"] = 5f,
            // Combat level: the level camera looks down on the grid at 30 degrees, turned 45 degrees, orthographic
            ["CameraBehaviour.cameraComponent.m_localPosition"] = new UnityEngine.Vector3(-12.25f, 10f, -12.25f),
            ["CameraBehaviour.cameraComponent.m_localRotation"] = UnityEngine.Quaternion.Euler(30f, 45f, 0f),
            ["CameraBehaviour.cameraComponent.m_Orthographic"] = true,
            ["CameraBehaviour.defaultZoomTarget"] = 5f, ["CameraBehaviour.minZoom"] = 3f, ["CameraBehaviour.maxZoom"] = 8f, ["CameraBehaviour.zoomDivisions"] = 5f,
            ["CameraBehaviour.zoomWhileInitialCameraPan"] = 6f, ["CameraBehaviour.velocityWhileInitialCameraPan"] = 8f, ["CameraBehaviour.velocityToSpawnerPan"] = 12f,
            ["CameraBehaviour.rotationAmount"] = 90f, ["CameraBehaviour.rotationVelocity"] = 360f,
            // Player's turn: the action buttons (move, attack, cooling) and the module buttons (weapon, ability)
            ["AttackModeUI.actionsButtons[0].buttonType"] = "move", ["AttackModeUI.actionsButtons[1].buttonType"] = "attack",
            ["AttackModeUI.actionsButtons[2].buttonType"] = "cooling",
            ["AttackModeUI.modulesButtons[0].buttonType"] = "weapon", ["AttackModeUI.modulesButtons[1].buttonType"] = "ability",
            // Heat and tiles: a spawner places one or two beacons around it
            ["TileElementBehaviourSpawner.radius"] = 2, ["TileElementBehaviourSpawner.minEnemiesToInstantiate"] = 1, ["TileElementBehaviourSpawner.maxEnemiesToIntantiate"] = 2,
            // Hangar: the colour of each colour button; New Game+: the modifier of each panel
            ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[0].buttonColor"] = "Red", ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[1].buttonColor"] = "Yellow",
            ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[2].buttonColor"] = "Blue", ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[3].buttonColor"] = "Green",
            ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[4].buttonColor"] = "Orange", ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[5].buttonColor"] = "LightBlue",
            ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[6].buttonColor"] = "BlackGolden", ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[7].buttonColor"] = "WhiteRed",
            ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[8].buttonColor"] = "FullGold", ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[9].buttonColor"] = "Eva01",
            ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[10].buttonColor"] = "JungleCamouflage", ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[11].buttonColor"] = "DesertCamouflage",
            ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[12].buttonColor"] = "SnowCamouflage", ["InitialEquipmentSelectionMenu_Mecha.colorMechListButtons[13].buttonColor"] = "Police",
            ["InitialEquipmentSelectionMenu_NewGamePlus.newGamePlusPanel[0].modifierID"] = NewGamePlusModifiersStrings.NEW_GAME_PLUS_MODIFIER_DOUBLE_HEAT_ID,
            ["InitialEquipmentSelectionMenu_NewGamePlus.newGamePlusPanel[1].modifierID"] = NewGamePlusModifiersStrings.NEW_GAME_PLUS_MODIFIER_HIGHER_PRICE_ID,
            ["InitialEquipmentSelectionMenu_NewGamePlus.newGamePlusPanel[2].modifierID"] = NewGamePlusModifiersStrings.NEW_GAME_PLUS_MODIFIER_MORE_ENEMIES_ID,
            ["InitialEquipmentSelectionMenu_NewGamePlus.newGamePlusPanel[3].modifierID"] = NewGamePlusModifiersStrings.NEW_GAME_PLUS_MODIFIER_LESS_END_COMBAT_REPAIR_ID,
            ["InitialEquipmentSelectionMenu_NewGamePlus.newGamePlusPanel[4].modifierID"] = NewGamePlusModifiersStrings.NEW_GAME_PLUS_MODIFIER_EXTRA_ENEMY_HEALTH_ID,
            // Level-up perks: the victory panel's way on waits for the XP
            ["VictoryPanelUI.bountyButton.m_Interactable"] = false,
        };

        // Animation events: "Type.part" (the clip plays when the part is shown; the owner's method) or "Type" (when it is enabled) → method, frames.
        public static readonly Dictionary<string, (string method, int frames)> AnimationEvents = new Dictionary<string, (string, int)>
        {
            ["DialogBehaviour.IgnitedSteelLogo"] = ("IgnitedSteelLogoEnd", 120),
            // Star map travel
            ["DestroyFXAnim"] = ("DestroyFX", 120),
        };

        // Buttons that the prefab wires to a handler of the object holding them, beside the listeners that the code adds
        // ("Type.buttonField" → method; Unity's onClick runs the wired handler first).
        public static readonly Dictionary<string, string> WiredButtons = new Dictionary<string, string>
        {
            // Rewards: the substitution menu's confirmation
            ["ModuleSubstitutionBehaviourMenu.confirmButton"] = "ConfirmSubstitutionModule",
            // Level-up perks: the victory panel's way on
            ["VictoryPanelUI.bountyButton"] = "OnContinueButton",
        };

        // Parts that hold a row of children that no field names: how many (each carries the part's Components, its values "Type.part[i].member").
        public static readonly Dictionary<string, int> ChildParts = new Dictionary<string, int>
        {
            // Hangar, New Game+: a panel for each modifier
            ["InitialEquipmentSelectionMenu_NewGamePlus.newGamePlusPanel"] = 5,
        };
    }
}
