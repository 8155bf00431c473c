/*
 * Holds the fixed catalogue of level-up perks, one instance of each type, and builds random perk
 * choices for a pilot. TryGetPerk finds a perk by id. FillNewPerksChoiceForPilot draws candidates
 * without replacement and uses PerkIsAvailable to keep only those whose exclusion group is still
 * free.
 */
using System.Collections.Generic;
using Entities.LevelUpPerks.Perks;
using Random = UnityEngine.Random;

namespace Entities.LevelUpPerks
{
    public static class PerksManager
    {
        private static readonly List<LevelUpPerk> _allPerks = new List<LevelUpPerk>
        {
            new LvlPerkAvernus(),
            new LvlPerkBerserker(),
            new LvlPerkFimbulwinter(),
            new LvlPerkGunslinger(),
            new LvlPerkHacker(),
            new LvlPerkHaggler(),
            new LvlPerkOptimizer(),
            new LvlPerkPlatingExpert(),
            new LvlPerkResearcher(),
            new LvlPerkTinkerer(),
            new LvlPerkVentingExpert(),
            new LvlPerkWeakSpotEngineer()
        };

        /// <summary>
        /// Linear search with ordinal string equality; perk is null whenever false is returned.
        /// </summary>
        public static bool TryGetPerk(string perkId, out LevelUpPerk perk)
        {
            perk = null;
            for (int i = 0; i < _allPerks.Count; i++)
            {
                if (perkId == _allPerks[i].Id)
                {
                    perk = _allPerks[i];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fills result from index 0 until it is full or the candidates run out, and slots left
        /// unfilled keep their earlier contents. Example: if the pilot holds a perk with
        /// ExclusionId X, every perk sharing X, including that one, is skipped. Each accepted perk
        /// also blocks its own group for the later slots.
        /// </summary>
        public static void FillNewPerksChoiceForPilot(List<LevelUpPerk> currentPilotPerks, ref LevelUpPerk[] result)
        {
            var unavailablePerks = new List<LevelUpPerk>(currentPilotPerks);
            var availablePerks = new List<LevelUpPerk>(_allPerks);
            int counter = 0;
            while (counter < result.Length)
            {
                if (availablePerks.Count <= 0)
                    break;

                int randomPerkIndex = Random.Range(0, availablePerks.Count);
                LevelUpPerk selectedPerk = availablePerks[randomPerkIndex];
                availablePerks.RemoveAt(randomPerkIndex);
                if (PerkIsAvailable(selectedPerk, unavailablePerks))
                {
                    result[counter] = selectedPerk;
                    unavailablePerks.Add(selectedPerk);
                    ++counter;
                }
            }
        }

        private static bool PerkIsAvailable(LevelUpPerk perk, List<LevelUpPerk> unavailablePerks)
        {
            for (int i = 0; i < unavailablePerks.Count; i++)
            {
                // A null ExclusionId on the candidate makes this call throw
                // NullReferenceException.
                if (perk.ExclusionId.Equals(unavailablePerks[i].ExclusionId))
                    return false;
            }
            return true;
        }

        public static LevelUpPerk TEST_GetARandomPerk()
        {
            return _allPerks[Random.Range(0, _allPerks.Count)];
        }
    }
}
