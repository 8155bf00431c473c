/*
 * Shows one enemy entry: Init looks up the sprite for the enemy ID in RepresentationPool and
 * writes the count as "x 3".
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CombatEndEnemyContainer : MonoBehaviour
{
    [SerializeField] private Image enemyImage;
    [SerializeField] private TextMeshProUGUI countText;

    public void Init(string myEnemyID, int enemyCount)
    {
        enemyImage.sprite = RepresentationPool.instance.GetEnemyUISprites(myEnemyID);
        countText.text = "x " + enemyCount;
    }
}
