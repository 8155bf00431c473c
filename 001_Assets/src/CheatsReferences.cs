/*
 * Holds references to the cheats menu object and the run and level managers.
 */
using UnityEngine;

public class CheatsReferences
{
   public GameObject cheatsMenu;
   public RunManagerBehaviour cheatRunManagerBehaviour;
   public LevelManager cheatLevelManager;
}
