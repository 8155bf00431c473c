using System;
using System.Collections.Generic;
using Backend;

namespace RunSystems
{
    /// <summary>
    ///     Contracts of a run: the one active challenge (bought in a store or chosen at the start of an Act) and the
    ///     rewards of the completed ones (plus the New Game+ modifiers), which last for the rest of the run.
    /// </summary>
    public class RunContracts
    {
        private readonly RunManagerEntity _runManagerEntity;

        /// <summary>
        ///     Challenge in progress, null if there is none.
        /// </summary>
        private StoreContractEntity _activeContract;

        /// <summary>
        ///     IDs of the contracts that can still be offered in this run (a completed contract is not offered again).
        /// </summary>
        private readonly List<string> _allContractsAvailable;

        /// <summary>
        ///     Completed contracts and New Game+ modifiers whose effect is active, by ID.
        /// </summary>
        private readonly Dictionary<string, StoreContractEntity> _activeContractRewards;

        /// <summary>
        ///     Raised when the active contract progresses, ends or changes.
        /// </summary>
        public event Action OnUpdateContractUIEvent;

        public int ActiveContractCount
        {
            get => _activeContractRewards.Count;
        }

        public RunContracts(RunManagerEntity runManagerEntity)
        {
            _runManagerEntity = runManagerEntity;
            _activeContract = null;
            _allContractsAvailable = new List<string>(RepresentationPool.instance.allStoreContractsInGame.Keys);
            _activeContractRewards = new Dictionary<string, StoreContractEntity>();
        }

        public StoreContractEntity GetActiveStoreContract()
        {
            return _activeContract;
        }

        /// <summary>
        ///     Starts a new challenge; it replaces the one in progress, if any.
        /// </summary>
        public void ActivateStoreContract(StoreContractEntity contract)
        {
            _activeContract = contract;
            OnUpdateContractUIEvent?.Invoke();
        }

        public void ActivateNewGamePlusModifier(string id, StoreContractEntity modifier)
        {
            _activeContractRewards[id] = modifier;
        }

        public bool IsStoreContractRewardActive(string id)
        {
            return _activeContractRewards.ContainsKey(id);
        }

        public int GetPermanentUpgradeQuantitativeEffect(string id)
        {
            return _activeContractRewards.TryGetValue(id, out StoreContractEntity reward) ? reward.GetPermanentUpgradeCuantitativeEffect() : 0;
        }

        public void FetchActiveContracts(out List<StoreContractEntity> activeContracts)
        {
            activeContracts = new List<StoreContractEntity>(_activeContractRewards.Values);
        }

        public void FetchAllContractsAvailableInThisRun(out List<string> contractIds)
        {
            contractIds = new List<string>(_allContractsAvailable);
        }

        public void ProgressInActiveChallenge(string id, int quantity)
        {
            if (_activeContract == null || _activeContract.ID != id)
            {
                return;
            }
            _activeContract.ProgressInChallenge(quantity);
            CheckActiveContractEnd();
        }

        public void ProgressDeadlineInActiveChallenge(string id, int quantity)
        {
            if (_activeContract == null || _activeContract.ID != id)
            {
                return;
            }
            _activeContract.ProgressInDeadLine(quantity);
            CheckActiveContractEnd();
        }

        private void CheckActiveContractEnd()
        {
            if (_activeContract.HasEnded(out bool hasBeenCompleted))
            {
                if (hasBeenCompleted)
                {
                    _activeContractRewards[_activeContract.ID] = _activeContract;
                    _allContractsAvailable.Remove(_activeContract.ID);
                    _runManagerEntity.playerRunStatistics.AddOneCompletedContract();
                }
                _activeContract = null;
            }
            OnUpdateContractUIEvent?.Invoke();
        }

        /// <summary>
        ///     A challenge lasts until the end of its Act: the one not finished is dropped, the rewards stay.
        /// </summary>
        public void OnAdvanceToNewAct()
        {
            _activeContract = null;
        }

        public SaveGameStruct_Contracts Serialize()
        {
            SaveGameStruct_ContractEntry[] rewards = new SaveGameStruct_ContractEntry[_activeContractRewards.Count];
            int index = 0;
            foreach (StoreContractEntity reward in _activeContractRewards.Values)
            {
                rewards[index++] = reward.Serialize();
            }

            return new SaveGameStruct_Contracts()
            {
                ActiveContract = _activeContract != null ? _activeContract.Serialize() : default,
                AllContractsAvailable = _allContractsAvailable.ToArray(),
                ActiveContractRewards = rewards,
            };
        }

        public void Deserialize(SaveGameStruct_Contracts saveData)
        {
            _activeContract = string.IsNullOrEmpty(saveData.ActiveContract.ContractId) ? null : StoreContractEntity.Deserialize(saveData.ActiveContract);
            if (saveData.AllContractsAvailable != null)
            {
                _allContractsAvailable.Clear();
                _allContractsAvailable.AddRange(saveData.AllContractsAvailable);
            }
            _activeContractRewards.Clear();
            if (saveData.ActiveContractRewards != null)
            {
                for (int i = 0; i < saveData.ActiveContractRewards.Length; i++)
                {
                    _activeContractRewards[saveData.ActiveContractRewards[i].ContractId] = StoreContractEntity.Deserialize(saveData.ActiveContractRewards[i]);
                }
            }
        }
    }
}
