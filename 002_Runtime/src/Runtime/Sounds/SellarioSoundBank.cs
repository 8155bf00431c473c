/*
 * Singleton clip bank that, on singleton creation, indexes the serialized clips by asset name into
 * an interface table and an in-game table, with the test clips added to the in-game table. GetClip
 * checks the in-game table first and then the interface table. When neither holds the id, it logs
 * an error and returns null.
 */
using System.Collections.Generic;
using BraraVio.Unity.Runtime.Common;
using UnityEngine;


namespace ZaltaVio.Runtime.Sounds
{
  public class SellarioSoundBank : SingletonBehaviour<SellarioSoundBank>
  {
    [SerializeField] private AudioClip[] _interfaceClips;
    [SerializeField] private AudioClip[] _inGameClips;
    [SerializeField] private AudioClip[] _testClips;

    private Dictionary<string, AudioClip> _interfaceClipsTable;
    private Dictionary<string, AudioClip> _inGameClipsTable;

    protected override void OnSingletonCreate()
    {
      LoadGameSounds();
    }

    private void LoadGameSounds()
    {
      _interfaceClipsTable = new Dictionary<string, AudioClip>();
      _inGameClipsTable = new Dictionary<string, AudioClip>();

      for (int i = 0; i < _interfaceClips.Length; i++)
        LoadSound(_interfaceClipsTable, _interfaceClips[i]);

      for (int i = 0; i < _inGameClips.Length; i++)
        LoadSound(_inGameClipsTable, _inGameClips[i]);

      for (int i = 0; i < _testClips.Length; i++)
        LoadSound(_inGameClipsTable, _testClips[i]);
    }

    private void LoadSound(Dictionary<string, AudioClip> table, AudioClip clip)
    {
      if (clip == null)
        return;

      // Dictionary.Add throws on a name already in the same table, which stops the clips after it
      // from loading. The same name may appear in both tables, and GetClip then returns the
      // in-game clip.
      table.Add(clip.name, clip);
    }

    public AudioClip GetClip(string id)
    {
      if (_inGameClipsTable.TryGetValue(id, out AudioClip clip))
        return clip;

      if (_interfaceClipsTable.TryGetValue(id, out clip))
        return clip;

      Debug.LogError("SellarioSoundBank/GetClip(): Could not found clip " + id);
      return null;
    }
  }
}
