/*
 * Hands out level layout IDs for each combat objective type of the current Act. Each of the four
 * objectives has its own list and read index. PrepareForAct refills all four from
 * RepresentationPool when the Act changes. Each Pop returns the entry at the index and advances
 * it, refilling and reshuffling the list once it is used up. Serialize and Deserialize store the
 * lists in their shuffled order together with their indices, so a loaded run continues the same
 * sequence.
 */
using System.Collections.Generic;
using Backend;
using BraraVio.Unity.Runtime.Utils.Extensions;

namespace RunSystems
{
    /// <summary>
    ///     Level layouts of the current Act for each combat objective, in a shuffled order, so a layout is not repeated
    ///     until all the others of its kind have been played. A queue is shuffled again once it has been used up.
    /// </summary>
    public class RunLevelLayoutQueue
    {
        /// <summary>
        /// Stays -1 until the first PrepareForAct, so the first call with any real Act fills the
        /// queues.
        /// </summary>
        private int _currentAct;

        private readonly List<string> _queueDestroyEnemies;
        /// <summary>
        /// Index of the next layout to hand out from the list above; a value equal to or past its
        /// Count means that list is used up.
        /// </summary>
        private int _indexDestroyEnemies;

        private readonly List<string> _queueDestroyObjectives;
        private int _indexDestroyObjectives;

        private readonly List<string> _queueDefendObjectives;
        private int _indexDefendObjectives;

        private readonly List<string> _queueFlee;
        private int _indexFlee;

        public RunLevelLayoutQueue()
        {
            _currentAct = -1;
            _queueDestroyEnemies = new List<string>();
            _queueDestroyObjectives = new List<string>();
            _queueDefendObjectives = new List<string>();
            _queueFlee = new List<string>();
        }

        /// <summary>
        ///     Fills the queues with the layouts of the given Act, unless they already hold them.
        /// </summary>
        public void PrepareForAct(int act)
        {
            // A second call for the same Act keeps the current order and indices, so layouts
            // already played in this Act are not dealt again early.
            if (act == _currentAct)
            {
                return;
            }
            _currentAct = act;
            Refill(_queueDestroyEnemies, ref _indexDestroyEnemies, RunNodeTypeCombat.ObjectiveType.DestroyAll);
            Refill(_queueDestroyObjectives, ref _indexDestroyObjectives, RunNodeTypeCombat.ObjectiveType.DestroyObjective);
            Refill(_queueDefendObjectives, ref _indexDefendObjectives, RunNodeTypeCombat.ObjectiveType.Defend);
            Refill(_queueFlee, ref _indexFlee, RunNodeTypeCombat.ObjectiveType.Flee);
        }

        public string PopDestroyEnemy()
        {
            return Pop(_queueDestroyEnemies, ref _indexDestroyEnemies, RunNodeTypeCombat.ObjectiveType.DestroyAll);
        }

        public string PopDestroyObjectivesLevels()
        {
            return Pop(_queueDestroyObjectives, ref _indexDestroyObjectives, RunNodeTypeCombat.ObjectiveType.DestroyObjective);
        }

        public string PopDefendObjectivesLevels()
        {
            return Pop(_queueDefendObjectives, ref _indexDefendObjectives, RunNodeTypeCombat.ObjectiveType.Defend);
        }

        public string PopFlee()
        {
            return Pop(_queueFlee, ref _indexFlee, RunNodeTypeCombat.ObjectiveType.Flee);
        }

        private string Pop(List<string> queue, ref int index, RunNodeTypeCombat.ObjectiveType objective)
        {
            // Example: with 3 layouts, the fourth Pop finds index 3 >= Count 3, so it refills and
            // returns the new first entry. If the pool gives no layouts for this objective and
            // Act, index 0 is still past Count and the indexer throws ArgumentOutOfRangeException.
            if (index >= queue.Count)
            {
                Refill(queue, ref index, objective);
            }
            return queue[index++];
        }

        private void Refill(List<string> queue, ref int index, RunNodeTypeCombat.ObjectiveType objective)
        {
            queue.Clear();
            // Reads _currentAct, so that field must be set before any refill, as PrepareForAct
            // does.
            queue.AddRange(RepresentationPool.instance.GetLevelLayoutList(objective, _currentAct));
            queue.Shuffle();
            index = 0;
        }

        /// <summary>
        /// Saves each list in its current order with its index, not just the Act, so a reload
        /// resumes exactly where the sequence stopped.
        /// </summary>
        public SaveGameStruct_RunLevelsQueue Serialize()
        {
            return new SaveGameStruct_RunLevelsQueue()
            {
                CurrentAct = _currentAct,
                QueueDestroyEnemies = _queueDestroyEnemies.ToArray(),
                IndexDestroyEnemies = _indexDestroyEnemies,
                QueueDestroyObjectives = _queueDestroyObjectives.ToArray(),
                IndexDestroyObjectives = _indexDestroyObjectives,
                QueueDefendObjectives = _queueDefendObjectives.ToArray(),
                IndexDefendObjectives = _indexDefendObjectives,
                QueueFlee = _queueFlee.ToArray(),
                IndexFlee = _indexFlee,
            };
        }

        public void Deserialize(SaveGameStruct_RunLevelsQueue saveData)
        {
            _currentAct = saveData.CurrentAct;
            Load(_queueDestroyEnemies, ref _indexDestroyEnemies, saveData.QueueDestroyEnemies, saveData.IndexDestroyEnemies);
            Load(_queueDestroyObjectives, ref _indexDestroyObjectives, saveData.QueueDestroyObjectives, saveData.IndexDestroyObjectives);
            Load(_queueDefendObjectives, ref _indexDefendObjectives, saveData.QueueDefendObjectives, saveData.IndexDefendObjectives);
            Load(_queueFlee, ref _indexFlee, saveData.QueueFlee, saveData.IndexFlee);
        }

        /// <summary>
        /// A null saved list leaves the queue empty while the index keeps its saved value; with an
        /// index of 0 or more, the next Pop finds it past Count and refills from the pool.
        /// </summary>
        private static void Load(List<string> queue, ref int index, string[] savedQueue, int savedIndex)
        {
            queue.Clear();
            if (savedQueue != null)
            {
                queue.AddRange(savedQueue);
            }
            index = savedIndex;
        }
    }
}
