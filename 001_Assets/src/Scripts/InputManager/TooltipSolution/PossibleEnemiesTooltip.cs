/*
 * Switches an enemy slot between a placeholder object and an enemy image. ShowOrHideUnknownGO
 * keeps exactly one of the two active, and ChangeEnemyImage sets the image's sprite.
 */
using UnityEngine;

public class PossibleEnemiesTooltip : MonoBehaviour
{
    public GameObject unknownGO;
    [SerializeField]
    private GameObject enemyImage;
    
    public void ChangeEnemyImage(Sprite _enemySprite)
    {
        enemyImage.GetComponent<UnityEngine.UI.Image>().sprite = _enemySprite;
    }

    public void ShowOrHideUnknownGO(bool isActive)
    {
        unknownGO.SetActive(isActive);
        enemyImage.SetActive(!isActive);
    }
}
