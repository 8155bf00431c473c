/*
 * Shows a temporary line renderer, parented to the character, from its projectile spawn point
 * through a path of tiles, and destroys it after attackDuration seconds. The path is copied at
 * construction, so later changes to the caller's list do not affect it. Execute fills the points
 * and end markers, then starts a coroutine on the character that waits and destroys the instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Characters;

public class InstantiateLineRendererCommand : Command
{
    private GameObject LineRendererIdToInstantiate;
    private CharacterBehaviour characterParent;
    private List<TileBehaviour> lineRendererPath;
    private float attackDuration;
    private GameObject instantiatedObject;

    /// <summary>
    /// This constructor uses attackDuration both as the time the command runs and as how long the
    /// line stays visible.
    /// </summary>
    public InstantiateLineRendererCommand(float _attackDuration, CharacterBehaviour _characterParent, GameObject _LineRendererIdToInstantiate, List<TileBehaviour> _lineRendererPath) : base(_attackDuration)
    {
        LineRendererIdToInstantiate = _LineRendererIdToInstantiate;
        characterParent = _characterParent;
        lineRendererPath = new List<TileBehaviour> (_lineRendererPath);
        attackDuration = _attackDuration;
    }
    /// <summary>
    /// This overload separates the command's executeTime from how long the line stays visible.
    /// </summary>
    public InstantiateLineRendererCommand(float _executeTime, float _attackDuration, CharacterBehaviour _characterParent, GameObject _LineRendererIdToInstantiate, List<TileBehaviour> _lineRendererPath) : base(_executeTime)
    {
        LineRendererIdToInstantiate = _LineRendererIdToInstantiate;
        characterParent = _characterParent;
        lineRendererPath = new List<TileBehaviour>(_lineRendererPath);
        attackDuration = _attackDuration;
    }
    public override void Execute()
    {
        instantiatedObject = GameObject.Instantiate(LineRendererIdToInstantiate, characterParent.transform);
        LineRendererComponent lineRenderer = instantiatedObject.GetComponent<LineRendererComponent>();
        if (lineRenderer != null)
        {
            // There is one extra point for the spawn position. A path of 3 tiles gives 4 points:
            // index 0 at the spawn point and 1 to 3 at the tiles.
            lineRenderer.lineRenderer.positionCount = lineRendererPath.Count+1;
            Vector3 originalHeight = characterParent.ActiveModuleProyectileSpawnTransform.position;
            lineRenderer.lineRenderer.SetPosition(0,originalHeight);
            // With an empty path, only the spawn point is set, and the start and end markers keep
            // their prefab positions.
            if (lineRendererPath.Count > 0)
            {
                for(int i=0;i<lineRendererPath.Count;i++)
                {
                    // Each tile coordinate is raised by the spawn point's y, so the line runs at
                    // the spawn point's height.
                    lineRenderer.lineRenderer.SetPosition(i+1, lineRendererPath[i].myEntity.GetTileCoordinatesInVector3()+new Vector3(0,originalHeight.y,0));
                }
                lineRenderer.lineRendererStart.transform.position = originalHeight;
                lineRenderer.lineRendererStart.transform.rotation = characterParent.ActiveModuleProyectileSpawnTransform.rotation;
                // The end marker sits on the last path tile, at the same raised height.
                lineRenderer.lineRendererEnd.transform.position = lineRendererPath[lineRendererPath.Count - 1].myEntity.GetTileCoordinatesInVector3()+new Vector3(0,originalHeight.y,0);
            }
        }
        // This runs even when the prefab has no LineRendererComponent, so the instance is still
        // destroyed. The coroutine runs on the character, so it stops if the character is disabled
        // or destroyed.
        characterParent.StartCoroutine(DestroyAfterSeconds());
    }
    private IEnumerator DestroyAfterSeconds()
    {
        yield return new WaitForSeconds(attackDuration);
        GameObject.Destroy(instantiatedObject);
    }
    public override void Revert()
    {
    }
}
