/*
 * Lets the player place the starting mechas on spawn tiles before the fight, and is polled each
 * frame through Execute. While mechas remain in mechasToAddAtStart, it shows a shadow preview of
 * the next mecha on the selected spawn tile, places it on select (swapping out any occupant) and
 * removes an occupant on unselect. Once the list is empty, the execute input starts the game, and
 * select or unselect can still take a placed mecha off a spawn tile. The placed-count text is
 * refreshed every frame. OnExit hides the start button and placement panel, and TryChange allows
 * only targets with myID 1, 3 or 4.
 */
using System;

using UnityEngine;
using Modules;

using Characters.Mechas;
using Characters.Enemies;



public class LevelPlayerPlacingMechasState : CompoState
{
    LevelManager myPlayerLevelManager;

    #region Constructor and basic functions

    public LevelPlayerPlacingMechasState(int id, LevelManager newPlayerTurnManager) : base(id)
    {
        myPlayerLevelManager = newPlayerTurnManager;
    }

    #endregion

    public override void Execute()
    {
        // Called every frame while the state is active, so every input check in CheckPlaceUnits
        // runs once per frame.
        CheckPlaceUnits();
    }

    #region OnExit
    public override void OnExit()
    {
        myPlayerLevelManager.currentLevelReferences.currentUIManager.startToPlay.gameObject.SetActive(false);
        myPlayerLevelManager.currentLevelReferences.currentUIManager.placeMechaPanelInfo.SetActive(false);
    }
    #endregion

    #region TryChange Method
    public override CompoState TryChange(CompoState newState)
    {
        if (newState.myID == 1 || newState.myID == 4 || newState.myID == 3)
        {
            OnExit();
            newState.OnEnter();
            return newState;
        }
        return this;
    }
    #endregion


    public void CheckPlaceUnits()
    {
        // Only the first entry is treated as the next mecha; its portrait is marked each frame
        // while any remain.
        if (myPlayerLevelManager.MyEntity.mechasToAddAtStart.Count > 0)
        {
            myPlayerLevelManager.MyEntity.mechasToAddAtStart[0].myPortrait.ShowOrHideNextPlacedImage(true);
            

            //This is for when the player is still on a valid tile
            if (myPlayerLevelManager.currentLevelReferences.currentTileManager.myEntity.listWithPossiblePlayersSpawns.Contains(myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile)  && myPlayerLevelManager.hadChangeTile)
            {
                myPlayerLevelManager.CreateShadowOfNextMech();
                myPlayerLevelManager.ShowOrHideShadowOfNextMech(true);
            }
            else if(!myPlayerLevelManager.currentLevelReferences.currentTileManager.myEntity.listWithPossiblePlayersSpawns.Contains(myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile))
            {
                myPlayerLevelManager.ShowOrHideShadowOfNextMech(false);
            }


            // When the selected spawn tile already holds a mecha, the preview is reset and then
            // rebuilt on the occupant's gameObject; with no occupant, any existing shadow is
            // switched back off.
            if (myPlayerLevelManager.currentLevelReferences.currentTileManager.myEntity.listWithPossiblePlayersSpawns.Contains(myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile) && myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile.myEntity.CharacterInTile && myPlayerLevelManager.hadChangeTile)
            {
                myPlayerLevelManager.ChangeBetweenMechaPlacedAndShadowOfNextMech(false, null);
                myPlayerLevelManager.ChangeBetweenMechaPlacedAndShadowOfNextMech(true, myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile.myEntity.CharacterInTile.gameObject);
            }
            else if(myPlayerLevelManager.MyEntity.shadowOfNextMech != null)
            {
                myPlayerLevelManager.ChangeBetweenMechaPlacedAndShadowOfNextMech(false, null);
            }



            if (InputManager.instance.SelectCharacter() && myPlayerLevelManager.currentLevelReferences.currentTileManager.myEntity.listWithPossiblePlayersSpawns.Contains(myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile))
            {
                // Cleared on placement, so the shadow is not rebuilt on this tile until
                // hadChangeTile becomes true again.
                myPlayerLevelManager.hadChangeTile = false;

                // An occupied spawn tile is freed first, so placing on it swaps the mechas instead
                // of stacking them.
                if (myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile.myEntity.CharacterInTile)
                {
                    myPlayerLevelManager.RemoveUnits(myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile.myEntity.CharacterInTile.gameObject);
                }
                myPlayerLevelManager.PlaceUnits();
            }

            if (InputManager.instance.UnselectCharacter() && myPlayerLevelManager.currentLevelReferences.currentTileManager.myEntity.listWithPossiblePlayersSpawns.Contains(myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile))
            {
                if (myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile.myEntity.CharacterInTile)
                {
                    myPlayerLevelManager.RemoveUnits(myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile.myEntity.CharacterInTile.gameObject);
                }
            }
        }
        else
        {
            // Starting the game is only possible once every starting mecha has been placed.
            if (InputManager.instance.ExecuteActions())
            {
                myPlayerLevelManager.StartGame();
                myPlayerLevelManager.currentLevelReferences.currentUIManager.placeMechaPanelInfo.SetActive(false);
            }

            // After all mechas are placed, either mouse button on an occupied spawn tile takes
            // that mecha off it.
            if (InputManager.instance.UnselectCharacter() || InputManager.instance.SelectCharacter())
            {
                if (myPlayerLevelManager.currentLevelReferences.currentTileManager.myEntity.listWithPossiblePlayersSpawns.Contains(myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile)  && myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile.myEntity.CharacterInTile)
                {
                    myPlayerLevelManager.RemoveUnits(myPlayerLevelManager.currentLevelReferences.currentPlayerControl.SelectedTile.myEntity.CharacterInTile.gameObject);
                }       
            }
        }
        // Shows placed over total, where the total is the mechas still waiting plus the active
        // ones. For example, currentMechasPlaced 1 with 3 waiting and 1 active reads "1/4".
        myPlayerLevelManager.currentLevelReferences.currentUIManager.placeMechaPanelText.text = myPlayerLevelManager.currentMechasPlaced + "/" + (myPlayerLevelManager.MyEntity.mechasToAddAtStart.Count + myPlayerLevelManager.MyEntity.activeMechasInLevel.Count);
    }
}
