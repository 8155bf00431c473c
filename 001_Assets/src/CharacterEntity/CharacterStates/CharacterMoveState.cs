using System.Collections.Generic;
using UnityEngine;


namespace Characters
{
	/// <summary>
	/// Walks the character tile by tile along movementPathTiles, consuming the list from the front.
	/// </summary>
	public class CharacterMoveState : CompoState
	{
		private CharacterBehaviour myCharacterBehaviour;
		private TileBehaviour previousTile;
		public CharacterMoveState(int id, CharacterBehaviour newCharacterBehaviour) :base(id)
		{
			myID = id;
			myCharacterBehaviour = newCharacterBehaviour;
		}

		public override void OnEnter()
		{
			myCharacterBehaviour.CharacterAnimator.Play("walk");
			if (myCharacterBehaviour.MyCharacterEntity.UsesLoopsSounds)
			{
				// Requires MovementSoundStringID to be non-empty. The int overload of Random.Range
				// excludes the max, so the index stays valid.
				SoundManager.Instance.PlayLoopedSoundFx(
				myCharacterBehaviour.MyCharacterEntity.MovementSoundStringID[Random.Range(0, myCharacterBehaviour.MyCharacterEntity.MovementSoundStringID.Count)], false, false);
			}
			// Set before the first pop so perk effects apply to the tile the character starts on.
			previousTile = myCharacterBehaviour.GetTileBehaviour();
			SetNextDestinationPointOnPath();
		}

		public override void Execute()
		{
			//nos movemos al punto sobre el camino calculado en la logica
			Vector3 moveToDestination = new Vector3(myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.currentTileDestination.myEntity.xCoordinate,0,myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.currentTileDestination.myEntity.zCoordinate);
			// Speed is characterMovementVelocity units per second. MoveTowards returns the target
			// exactly when within one step, which makes the equality check below reachable.
			myCharacterBehaviour.transform.position = Vector3.MoveTowards(myCharacterBehaviour.transform.position,moveToDestination,Time.deltaTime * myCharacterBehaviour.MyCharacterEntity.characterMovementVelocity);
			//si el personaje está exactamente en el punto al que se mueve
			if (myCharacterBehaviour.transform.position == moveToDestination)
			{
				//actualizamos en la lógica la posición hasta
				myCharacterBehaviour.UpdateCharacterPositionInExecute(myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.currentTileDestination.myEntity.GetTileCoordinates());
				// The next tile is taken in the same frame the current one is reached.
				SetNextDestinationPointOnPath();
			}

		}

		/// <summary>
		/// Both perks run immediately rather than through the queue and may hit the same tile.
		/// </summary>
		private void TryToApplyPerkEffects(TileBehaviour _tile)
		{
			if (myCharacterBehaviour.MyCharacterEntity.HasAvernusPerk)
			{
				//añado comando que pone fuego porque el perk lo ha activado
				float waitBeforeExcecution = 0f;
				List<TileBehaviour> lastTile = new List<TileBehaviour>();
				lastTile.Add(_tile);
				new SetFireTilesCommands(waitBeforeExcecution, lastTile).Execute();
				new PlayRandomSoundFromList(0f, SoundString.AVERNUS_PERK_LAY_FIRE_LIST_SOUNDS, true).Execute();
			}
			if (myCharacterBehaviour.MyCharacterEntity.HasFimbulwinterPerk)
			{
				//añado comando que pone hielo porque el perk lo ha activado
				float waitBeforeExcecution = 0f;
				List<TileBehaviour> lastTile = new List<TileBehaviour>();
				lastTile.Add(_tile);
				new SetIceTilesCommands(waitBeforeExcecution, lastTile).Execute();
				new PlayRandomSoundFromList(0f, SoundString.FIMBULWINTER_PERK_LAY_ICE_LIST_SOUNDS, true).Execute();
			}
		}

		private void SetNextDestinationPointOnPath()
		{
			//ponemos como siguiente tile destino, siempre el primer tile del lista de path calculada, para ello:
			
			//PRIMERO - Si el personaje esta lo suficientemente cerca (partiendo de la premisa de que cada tile está a una distancia de 1 punto) del tile actual 
			//suponemos que dicho personaje ya ha llegado al punto y le borramos de la lista de tiles a lo que tiene que ir, no seguira siendo el más proximo
			
			//SEGUNDO - Si hay exactamente 0 tiles en la lista (incluido tile inicial y destino)
			//le expulsa de state move y le pone en idle
			
			//TERCERO - le ponemos como siguiente tile destino el primer tile de la lista, y le borramos de esta misma
			
			//CUARTO - Rotamos el character a la siguiente posición

			if (myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.movementPathTiles == null)
            {
				Debug.LogError("No existe camino hasta el tile");
				myCharacterBehaviour.StartIdleState();
				return;
            }
			// An empty path ends the move. Perks are applied to previousTile only after this
			// check, so the final tile receives none.
			if (myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.movementPathTiles.Count == 0)
			{
				myCharacterBehaviour.StartIdleState();
				return;
			}

			TryToApplyPerkEffects(previousTile);
			previousTile = myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.movementPathTiles[0];
			myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.currentTileDestination = myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.movementPathTiles[0];
			// RemoveAt(0) shifts the list, so index 0 is always the next tile.
			myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.movementPathTiles.RemoveAt(0);
			Vector3 nextDestination = new Vector3(myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.currentTileDestination.myEntity.xCoordinate, 0, myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.currentTileDestination.myEntity.zCoordinate);
			myCharacterBehaviour.RotateCharacterFacingPosition(nextDestination);
		}
		public override void OnExit()
		{
			//paramos de meter el sonido del loop en este estado, este sonido sería constante pero el sistema que realiza los play tiene que contar con el loop index (que no existe)
			SoundManager.Instance.StopLoopedSoundFx(false);
			// StopMovementSoundStringID must be non-empty; the stop sound plays on every exit,
			// even without a loop sound.
			SoundManager.Instance.PlaySound(myCharacterBehaviour.MyCharacterEntity.StopMovementSoundStringID[Random.Range(0, myCharacterBehaviour.MyCharacterEntity.StopMovementSoundStringID.Count)], false);

			// si es el mech basico que suene el pasito stop
			if (myCharacterBehaviour.MyCharacterEntity.iD == "mch_basic")
			{
				myCharacterBehaviour.PlayMyMovementSounds();
			}
			
			
			//antes de irse de la state movement
			//limpiamos el path calculado para que no tenga ningun path guardado de un siguiente turno
			if(myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.movementPathTiles != null)
            {
				myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.movementPathTiles.Clear();
			}
			
			myCharacterBehaviour.OnEndMoveState();
		}
		//siguiente state por defecto es IDLE, como no tenemos nada más...
		public override CompoState TryChange(CompoState newState)
		{
			//estados a los que puede ir automáticamente, en cuanto tenga disponible todos los posibles, usaré directamente OnEnter()
			if (newState.myID == 0 || newState.myID == 2)
			{
				OnExit();
				newState.OnEnter();
				return newState;
			}

			return this;
		}
	}
}
