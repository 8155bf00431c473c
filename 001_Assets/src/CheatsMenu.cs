/*
 * Cheat menu component that keeps the master controller entity and cheat references passed to
 * Init, and offers each cheat as a public parameterless method.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class CheatsMenu : MonoBehaviour
{

    private MasterControllerEntity masterControlEntity;
    private CheatsReferences cheatsReferences;
    /// <summary>
    /// Static, so one value is shared by every CheatsMenu and can be read without an instance; it
    /// starts false.
    /// </summary>
    public static bool isTimex4 = false;
    private Queue<Achievement> achievementsInGame;
    private bool isCurrentlyShown;

    /// <summary>
    /// Must be called before anything uses masterControlEntity or cheatsReferences; neither
    /// argument is null-checked.
    /// </summary>
    public void Init(MasterControllerEntity _masterControlEntity, CheatsReferences _cheatsReferences)
    {
        masterControlEntity = _masterControlEntity;
        cheatsReferences = _cheatsReferences;
    }

    public void AddRunCurrency()
    {
    }

    public void Timex4()
    {
    }

    public void AutoCompleteAct()
    {
    }

    public void AutoCompleteLevel()
    {
    }

    public void KillAllMechasInLevel()
    {
    }

    public async void KillAllEnemiesInLevel()
    {
    }



    public void UnlockAllPilots()
    {
    }


    public void UnlockAllModules()
    {
    }

    public void UnlockAllPacks()
    {
    }

    public void CompleteCurrentContract()
    {
    }

    public void UnlockNextAchievement()
    {
    }

    public void EraseSave()
    {
    }

    public void LoadBossScene()
    {
    }

    public void HideShowUI()
    {
    }

    public void ZoomOutExtraUnlocked()
    {
    }

    public void UnlockNewGamePlus()
    {
    }


    /// <summary>
    /// Created empty with the object, unlike achievementsInGame, which has no initializer and stays
    /// null until assigned.
    /// </summary>
    List<InfoFlagBehaviour> flagsList = new List<InfoFlagBehaviour>();
}
