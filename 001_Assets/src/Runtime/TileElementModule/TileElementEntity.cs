using UnityEngine;

public abstract class TileElementEntity
{
    public string id;
    public string description;
    public bool isDestructible;
    public bool isNavigable;
    public int maxHealth;
    public bool hasInfoPanel;
    public int currentHealth;
    public int currentHealthPreview;
    public TileBehaviour currentTile;
    public TileEffectState tileElementEffect;

    public TileElementEntity(string _id, string _description, bool _isDestructible, bool _isNavegable, int _maxHealth, bool _hasInfoPanel)
    {
        id = _id;
        description = _description;
        isDestructible = _isDestructible;
        isNavigable = _isNavegable;
        maxHealth = _maxHealth;
        hasInfoPanel = _hasInfoPanel;

        currentHealth = maxHealth;
        currentHealthPreview = currentHealth;
    }

    public abstract bool IsPanelBlue(LevelReferences currentLevelReferences);
}
