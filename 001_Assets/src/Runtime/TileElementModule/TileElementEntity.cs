/*
 * Abstract data for a tile element: identity, flags, health and the tile it occupies. The
 * constructor starts both currentHealth and currentHealthPreview at maxHealth, and subclasses
 * decide IsPanelBlue.
 */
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

    public TileElementEntity(string _id, string _description, bool isDestroyable, bool isNavigable, int _maxHealth, bool hasInfoPanel)
    {
        id = _id;
        description = _description;
        isDestructible = isDestroyable;
        this.isNavigable = isNavigable;
        maxHealth = _maxHealth;
        this.hasInfoPanel = hasInfoPanel;

        currentHealth = maxHealth;
        // Starting the preview equal to real health means a fresh element's preview reads full
        // until preview damage is applied.
        currentHealthPreview = currentHealth;
    }

    public abstract bool IsPanelBlue(LevelReferences currentLevelReferences);
}
