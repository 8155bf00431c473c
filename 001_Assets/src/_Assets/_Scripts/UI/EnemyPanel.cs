using Characters;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EnemyPanel : MonoBehaviour
{
    [SerializeField]
    private Image enemyImage;

    [SerializeField]
    [Space(10)]
    private Slider lightHealthBar;

    [SerializeField]
    private Slider darkHealthBar;

    [SerializeField]
    private Slider lightHeatBar;

    [SerializeField]
    private Slider darkHeatBar;

    [SerializeField]
    private TextMeshProUGUI enemyCurrentMultiplierText;

    [SerializeField]
    private TextMeshProUGUI enemyOverheatDescriptionText;

    [SerializeField]
    private TextMeshProUGUI enemyOverheatNameText;

    public EnemyEntity myEnemyEntity;



    public void Init(CharacterEntity newEnemy)
    {
        // newEnemy must be an EnemyEntity; otherwise the cast yields null and the next line
        // throws.
        myEnemyEntity = newEnemy as EnemyEntity;
        enemyImage.sprite = RepresentationPool.instance.GetEnemyUISprites(myEnemyEntity.iD);


        // The turret shows its character description and leaves the name text unchanged.
        if (myEnemyEntity.iD == "rbt_PlayerTurret")
        {
            enemyOverheatDescriptionText.SetText(LocalizationManager.GetLocalizedValue( myEnemyEntity.characterDescription, enemyOverheatDescriptionText));
        }
        else
        {
            enemyOverheatDescriptionText.SetText($"<color=#" + $"FFFF00" + ">" + LocalizationManager.GetLocalizedValue( "En_overheatName", enemyOverheatDescriptionText)
            + "</color> " + "\n" + LocalizationManager.GetLocalizedValue(myEnemyEntity.overheatedDescription, enemyOverheatDescriptionText));
            enemyOverheatNameText.SetText(LocalizationManager.GetLocalizedValue( myEnemyEntity.characterName, enemyOverheatNameText));
        }

        // Bars and multiplier are filled at once so the panel matches the new enemy.
        RefreshHealthAndHeatOnPortraits();
    }

    /// <summary>
    /// Light bar always shows the smaller of current and preview, dark bar the larger. With
    /// MaxHealth 100, current 40 and preview 70, light is 0.4 and dark 0.7. A zero maximum gives a
    /// non-finite float.
    /// </summary>
    public void RefreshHealthAndHeatOnPortraits()
    {
        // Multiplier shown with one decimal, so 1.5 reads "x1.5".
        enemyCurrentMultiplierText.SetText("x" + myEnemyEntity.HeatedStateExtraDamageReceivedMultiplier.ToString("F1"));

        //health
        if (myEnemyEntity.CurrentHealth < myEnemyEntity.CurrentHealthPreview)//se for verdadeiro o valor da barra clara sera baseado no CurrentHealth e da escura sera o maximo
        {
            lightHealthBar.value = (float)myEnemyEntity.CurrentHealth / (float)myEnemyEntity.MaxHealth;
            darkHealthBar.value = (float)myEnemyEntity.CurrentHealthPreview / (float)myEnemyEntity.MaxHealth;
        }
        else //senao faz o contrario, a barra escura e baseada no CurrentHealth
        {
            lightHealthBar.value = (float)myEnemyEntity.CurrentHealthPreview / (float)myEnemyEntity.MaxHealth;
            darkHealthBar.value = (float)myEnemyEntity.CurrentHealth / (float)myEnemyEntity.MaxHealth;
        }
        //heat
        if (myEnemyEntity.CurrentHeat < myEnemyEntity.CurrentHeatPreview)//se for verdadeiro o valor da barra clara sera baseado no CurrentHeat e da escura sera o maximo
        {
            lightHeatBar.value = (float)myEnemyEntity.CurrentHeat / (float)myEnemyEntity.MaxHeat;
            darkHeatBar.value = (float)myEnemyEntity.CurrentHeatPreview / (float)myEnemyEntity.MaxHeat;
        }
        else //senao faz o contrario, a barra escura e baseada no CurrentHeat
        {
            lightHeatBar.value = (float)myEnemyEntity.CurrentHeatPreview / (float)myEnemyEntity.MaxHeat;
            darkHeatBar.value = (float)myEnemyEntity.CurrentHeat / (float)myEnemyEntity.MaxHeat;
        }
    }

}
