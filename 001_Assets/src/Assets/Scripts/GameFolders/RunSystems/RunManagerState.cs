namespace RunSystems
{
    /// <summary>
    ///     Base of the states of the <see cref="RunManagerBehaviour"/> (star map of the current Act).
    /// </summary>
    public abstract class RunManagerState
    {
        public readonly RunManagerStates myID;

        protected RunManagerState(RunManagerBehaviour runManagerBehaviour, RunManagerStates _ID)
        {
            myID = _ID;
        }

        public abstract void Execute();
        public abstract RunManagerState TryChange(RunManagerState newState);

        public virtual void OnEnter() { }
        public virtual void OnExit() { }
    }
}
