/*
 * Shows one pilot's result card and animates its health and XP bars. Init must run first, because
 * every other method reads the mecha it stores: it fills the portraits, module icons, level,
 * health and XP. Other code then writes previousHp/nextHp and previousXp/nextXp and sets
 * hasToStartLerp, and from then on Update moves both sliders and their text from the first value
 * of each pair toward the second. LevelUp, called separately, opens the level-up panels. When
 * haveLeveledUp is set, the XP bar animates twice: first up to nextXp, then from zero up to the
 * pilot's XP in the new level.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Characters;

using Cysharp.Text;

public class CombatEndPilotContainer : MonoBehaviour
{
    [Header("Pilot Portrait")]
    [SerializeField] private Image pilotImage;
    [SerializeField] private Image mechImage;
    [SerializeField] private TextMeshProUGUI levelText;
    [SerializeField] private TextMeshProUGUI pilotLevelText;
    [SerializeField] private TextMeshProUGUI healthText;
    [SerializeField] private Slider healthBar;
    /// <summary>
    /// Seconds for the health sweep. If it is zero, the first frame computes 0/0 = NaN, and since
    /// NaN &lt; 1 is false the bar jumps straight to the end value.
    /// </summary>
    [SerializeField] private float healthBarAnimationTime;

    [Header("Modules")]
    [SerializeField] private Image weaponImage;
    [SerializeField] private Image abilityImage;
    [SerializeField] private Image coreImage;

    [Header("XP")]
    [SerializeField] private TextMeshProUGUI xpText;
    [SerializeField] private Slider xpBar;
    [SerializeField] private float XPBarAnimationTime;
    [SerializeField] private GameObject levelUpContainer;
    [SerializeField] private TextMeshProUGUI initialLevelText;
    [SerializeField] private TextMeshProUGUI finalLevelText;
    [SerializeField] private TextMeshProUGUI healthUpgradeLvUp;
    [SerializeField] private TextMeshProUGUI maxHeatUpgradeLvUp;
    [SerializeField] private TextMeshProUGUI coolingRateUpgradeLvUp;
    [SerializeField] private TextMeshProUGUI heatGainUpgradeLvUp;
    [SerializeField] private TextMeshProUGUI HeatPowerhUpgradeLvUp;
    [SerializeField] private GameObject lvUpPanel;

    private MechaEntity myMecha;
    [HideInInspector] public float previousHp;
    [HideInInspector] public float nextHp;

    [HideInInspector] public float previousXp;
    [HideInInspector] public float nextXp;
    /// <summary>
    /// Gates Update. Nothing here clears it, so once set, both animations keep running, and after
    /// they finish they rewrite their final values every frame.
    /// </summary>
    [HideInInspector] public bool hasToStartLerp = false;
    /// <summary>
    /// Set by other code when the pilot gained a level. DoXPBarAnimation consumes it once to start
    /// a second sweep from zero.
    /// </summary>
    [HideInInspector] public bool haveLeveledUp = false;
    /// <summary>
    /// Seconds elapsed in each animation. Only the XP timer is ever reset, and only for the
    /// post-level-up sweep.
    /// </summary>
    float healthAnimationTimeElapsed;
    float XPAnimationTimeElapsed;
    public void Init(MechaEntity _myMecha)
    {
        myMecha = _myMecha;
        pilotImage.sprite = RepresentationPool.instance.GetUISpritesRepresentation(myMecha.EquippedPilot.ID);
        mechImage.sprite = RepresentationPool.instance.GetMechaUISpritesIcons(myMecha.iD, myMecha.currentMechaColorSelected);
        // Both level labels start at the same level; LevelUp later overwrites the initial one with
        // the level before the gain.
        initialLevelText.SetTextFormat("Lvl {0}", myMecha.EquippedPilot.pilotLevel);
        finalLevelText.SetTextFormat("Lvl {0}", myMecha.EquippedPilot.pilotLevel);
        levelText.SetTextFormat("Lvl {0}", myMecha.EquippedPilot.pilotLevel);

        healthText.text = myMecha.CurrentHealth + " / " + myMecha.MaxHealth;
        healthBar.maxValue = myMecha.MaxHealth;
        healthBar.value = myMecha.CurrentHealth;

        weaponImage.sprite = RepresentationPool.instance.GetMechaUISprites(myMecha.equippedWeaponEntity.ID);
        abilityImage.sprite = RepresentationPool.instance.GetMechaUISprites(myMecha.equippedAbilityEntity.ID);
        coreImage.sprite = RepresentationPool.instance.GetMechaUISprites(myMecha.equippedCoreModuleEntity.ID);

        xpText.SetTextFormat("{0} / {1} XP", myMecha.EquippedPilot.currentLevelPilotExperiencePoints, myMecha.EquippedPilot.CurrentLevelPilotLevelUpPoints);
        // The slider range is fixed here from the level-up threshold at Init time, while the
        // animated XP text reads the threshold again every frame.
        xpBar.maxValue = myMecha.EquippedPilot.CurrentLevelPilotLevelUpPoints;
        xpBar.value = myMecha.EquippedPilot.currentLevelPilotExperiencePoints;
        pilotLevelText.SetTextFormat("Lv  {0}", myMecha.EquippedPilot.pilotLevel);
    }


    /// <summary>
    /// Shows the level-up panels. Each stat gain is _levelsAdded times the per-level value read
    /// from the stat dictionary for this pilot at columns 10 to 14.
    /// </summary>
    public void LevelUp(float _levelsAdded, float _initialLevel)
    {

        lvUpPanel.SetActive(true);

        levelUpContainer.SetActive(true);
        initialLevelText.SetTextFormat("Lvl {0}", _initialLevel);
        finalLevelText.SetTextFormat("Lvl {0}", myMecha.EquippedPilot.pilotLevel);
        pilotLevelText.SetTextFormat("Lv  {0}", myMecha.EquippedPilot.pilotLevel);
        string currentPilotID = myMecha.EquippedPilot.ID;
        var pilotCorreMechList = TemporalSingleton<MasterController>.Instance.corePilotMechsDictionary;

        // The first four values are cast to int before multiplying, dropping any fraction: 2
        // levels with a stored 3.7 show +6. The fifth line is multiplied without the cast.
        healthUpgradeLvUp.SetTextFormat("<sprite=0> +{0}", _levelsAdded * (int)ExcelCSVParser.RetrieveValueFromStatDictionary(pilotCorreMechList, currentPilotID, 10));
        maxHeatUpgradeLvUp.SetTextFormat("<sprite=3> +{0}", _levelsAdded * (int)ExcelCSVParser.RetrieveValueFromStatDictionary(pilotCorreMechList, currentPilotID, 11));
        coolingRateUpgradeLvUp.SetTextFormat("<sprite=4> +{0}", _levelsAdded * (int)ExcelCSVParser.RetrieveValueFromStatDictionary(pilotCorreMechList, currentPilotID, 12));
        heatGainUpgradeLvUp.SetTextFormat("<sprite=5> +{0}", _levelsAdded * (int)ExcelCSVParser.RetrieveValueFromStatDictionary(pilotCorreMechList, currentPilotID, 13));
        HeatPowerhUpgradeLvUp.SetTextFormat("<sprite=6> +{0}", _levelsAdded * ExcelCSVParser.RetrieveValueFromStatDictionary(pilotCorreMechList, currentPilotID, 14));

    }


    void Update()
    {
        if (hasToStartLerp)
        {
            DoHealthBarAnimation();
            DoXPBarAnimation();
        }
    }


    private void DoHealthBarAnimation()
    {
        // Fraction of the animation done. E.g. previousHp 40, nextHp 80, a 2 s duration and 1 s
        // elapsed give t 0.5, and the bar shows 60.
        float t = healthAnimationTimeElapsed / healthBarAnimationTime;

        if (t < 1.0f)
        {
            healthBar.value = Mathf.Lerp(previousHp, nextHp, t);
            // "00" pads to at least two digits and rounds, so 7.6 shows as "08". Max health is
            // read fresh each frame.
            healthText.text = Mathf.Lerp(previousHp, nextHp, t).ToString("00") + " / " + myMecha.MaxHealth.ToString();
            healthAnimationTimeElapsed += Time.deltaTime;
        }
        else
        {
            healthBar.value = nextHp;
            healthText.text = nextHp.ToString("00") + " / " + myMecha.MaxHealth.ToString();

        }
    }

    private void DoXPBarAnimation()
    {
        float t = XPAnimationTimeElapsed / XPBarAnimationTime;

        if (t < 1.0f)
        {
            xpBar.value = Mathf.Lerp(previousXp, nextXp, t);
            xpText.text = Mathf.Lerp(previousXp, nextXp, t).ToString("00") + " / " + myMecha.EquippedPilot.CurrentLevelPilotLevelUpPoints.ToString() + "XP";
            XPAnimationTimeElapsed += Time.deltaTime;


        }
        else
        {


            xpBar.value = nextXp;
            xpText.text = nextXp.ToString("00") + " / " + myMecha.EquippedPilot.CurrentLevelPilotLevelUpPoints.ToString() + "XP";

            // After the bar reaches nextXp, a level-up restarts the sweep from 0 to the XP held in
            // the new level. Clearing the flag makes this happen only once.
            if (haveLeveledUp)
            {
                previousXp = 0;
                nextXp = myMecha.EquippedPilot.currentLevelPilotExperiencePoints;
                XPAnimationTimeElapsed = 0;
                haveLeveledUp = false;
            }
        }
    }



}
