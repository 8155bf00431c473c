using Characters;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Basically a playerControlData structure that allow us to take out all persistent data of a characters
/// </summary>
namespace PlayerControl {
    
    /// <summary>
    /// One step, confirmed or previewed: the command, its action-point cost and the UI action that
    /// produced it. Undo logic inspects that UI action to decide how to cancel.
    /// </summary>
    public class PlayerControlAction {
        public Command commandToExecute;
        public int usedActionPoints;
        public PlayerUIAction UIactionButtonUsed;

        /// <param name="_commandToExecute"> The command that will be executed </param>
        /// <param name="_usedActionPoints"> Action points that will be used by this action </param>
        /// <param name="_UIactionButtonUsed"> The UI action that we will execute to get the player action </param>
        public PlayerControlAction(Command _commandToExecute, int _usedActionPoints, PlayerUIAction _UIactionButtonUsed) {
            commandToExecute = _commandToExecute;
            usedActionPoints = _usedActionPoints;
            UIactionButtonUsed = _UIactionButtonUsed;
        }
    }

    /// <summary>
    /// Keeps the stack of confirmed actions and the list of their commands in step. Both must be
    /// changed only through Push and Pop below.
    /// </summary>
    public class PlayerControlManagerEntity {
        /// <summary>
        /// This represents the selected tile of the player.
        /// </summary>
        public TileBehaviour selectedTile;
        /// <summary>
        /// This represents the selected character of the player.
        /// </summary>
        public CharacterBehaviour selectedCharacter;
        /// <summary>
        /// This represents the current selected mecha index
        /// </summary>
        public int currentSelectedMechaIndex = 0;
        /// <summary>
        /// This represents a character that the player is actually hovering over that character.
        /// </summary>
        public CharacterBehaviour hoverCharacter;
        /// <summary>
        /// The character that has being previously hovered before a hoverCharacter was hovered
        /// </summary>
        public CharacterBehaviour previousHoverCharacter;
        /// <summary>
        /// This is the tile element that the player is actually hovering over.
        /// </summary>
        public TileElementBehaviour hoverTileElement;
        /// <summary>
        /// This represents a tile effect overlay that the player is actually hovering over.
        /// </summary>
        public TileEffectState hoverTileEffect;
        /// <summary>
        /// This represents all actions executed that are "confirmed" by the player, we use this list to "undo" actions or execute them.
        /// If we execute this list entirely we will execute the turn commands.
        /// </summary>
        Stack<PlayerControlAction> actualPlayerControlActions = new Stack<PlayerControlAction>();
        /// <summary>
        /// This represents all the commands that the player has chosen to execute this turn, we will execute these commands.
        /// </summary>
        List<Command> turnCommandsToExecute = new List<Command>();
        /// <summary>
        /// This represents all the tiles that the selectedCharacter is able to move.
        /// </summary>
        public List<TileBehaviour> availableTilesForMovement = new List<TileBehaviour>();
        /// <summary>
        /// This represents all the tiles that the the selectedCharacter can target with the current selected module in the launch range area.
        /// </summary>
        public List<TileBehaviour> availableTilesInModuleRange = new List<TileBehaviour>();
        /// <summary>
        /// This represents all the tiles where the module we are planning to activate will have effect in the launch area.
        /// </summary>
        public List<TileBehaviour> tilesWhereModuleHasEffect = new List<TileBehaviour>();
        /// <summary>
        /// This represents the movement overlay transparent tiles the character can go through 
        /// </summary>
        public List<TileBehaviour> overlayPointerTrasparentMovementTiles = new List<TileBehaviour>();
        /// <summary>
        /// This represents the actual player control state that the turn manager hierarchical state machine is in.
        /// </summary>
        public PlayerControlState actualPlayerTurnState;
        /// <summary>
        /// This is the action that we are planning to execute if we click the selected tile, it is not yet an action that the player has confirmed.
        /// </summary>
        public PlayerControlAction previewedAction;
        /// <summary>
        /// This is the line renderer that has been instantiated to show the movement the character will do when we put the previewedAction.
        /// It informs about the path that will take our the character we have selected to be at the selectedTile.
        /// </summary>
        public GameObject previewedMovementLineRendererObject;

        /// <summary>
        /// Adds to both collections, so the command list stays in confirmation order and mirrors
        /// the stack.
        /// </summary>
        public void PushPlayerControlAction(PlayerControlAction actionToAdd) {
            turnCommandsToExecute.Add(actionToAdd.commandToExecute);
            actualPlayerControlActions.Push(actionToAdd);
        }

        /// <summary>
        /// Pop throws InvalidOperationException on an empty stack, so check
        /// ActualPlayerControlActionCount first. List.Remove drops only the first matching command
        /// and leaves the order of the rest intact.
        /// </summary>
        public PlayerControlAction PopPlayerControlAction() {
            //Getting the action out of the stack
            PlayerControlAction controlAction = actualPlayerControlActions.Pop();

            //Removing the command from the turn commands.
            turnCommandsToExecute.Remove(controlAction.commandToExecute);

            return controlAction;
        }

        /// <summary>
        /// Like Pop, this throws on an empty stack.
        /// </summary>
        public PlayerControlAction PeekPlayerControlAction()
        {
            return actualPlayerControlActions.Peek();
        }

        /// <returns> The count of the actual list of the PlayerControlAction that we have </returns>
        public int ActualPlayerControlActionCount()
        {
            return actualPlayerControlActions.Count;
        }

        /// <summary>
        /// Returns the live list, not a copy. Adding or removing through it bypasses the stack, and
        /// the two fall out of step.
        /// </summary>
        public List<Command> GetActualTurnCommands() {
            return turnCommandsToExecute;
        }
    }
}
