public enum RunManagerStates
{
    None, //also known as "idle", "MainMenu" or "Garage"
    SelectingNode,
    OnEvent,
    MovingShip,
    /// <summary>
    /// Removing this member would shift LoadingNextAct and every later value down by one.
    /// </summary>
    Garage, //Obsolete,
    LoadingNextAct,
    ChooseContractStartAct,
}
