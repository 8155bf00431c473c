using Characters;
using System.Collections.Generic;

/// <summary>
/// This contains all the data for a button option in a event that will appear int the UI in the run window.
/// </summary>
public sealed class EventOption
{
    public string textInButtonOption;
    public string extraTextInButtonOption;

    /// <summary>
    /// In the configuration file, every option has a effect and a
    /// percentage to get it.
    /// 
    /// You just have to fill the list of all the probable options
    /// and the result for each one.
    /// </summary>
    public List<effectsAndProbability> GetRewardCommands(EventUIManager eventUiManager) { return _rewardCommands(eventUiManager); }

    /// <summary>
    /// Neither constructor sets this field, descriptionAfterChossingSelected or characterAffected,
    /// so they stay null unless assigned later.
    /// </summary>
    public List<EventOption> chainedOptions;
    public EventInfo myEventInfo;
    public string descriptionAfterChossingSelected;
    public MechaEntity characterAffected;
    RewardCommandsDelegate _rewardCommands;
    public delegate List<effectsAndProbability> RewardCommandsDelegate(EventUIManager eventUiManager);

    /// <summary>
    /// If you only need a text, you can just build the event and the
    /// list of rewards to give.
    /// </summary>
    /// <param name="_myEventInfo"></param>
    /// <param name="textInOption"></param>
    /// <param name="rewardCommands"></param>
    public EventOption(EventInfo _myEventInfo, string textInOption, RewardCommandsDelegate rewardCommands)
    {
        textInButtonOption = textInOption;
        myEventInfo = _myEventInfo;
        _rewardCommands = rewardCommands;
    }

    /// <summary>
    /// If you need more extra information in the text, you can put the
    /// information in the object parameters.
    /// </summary>
    /// <param name="_myEventInfo"></param>
    /// <param name="_textInOption"></param>
    /// <param name="_extraText"></param>
    /// <param name="rewardCommands"></param>
    public EventOption(EventInfo _myEventInfo, string _textInOption, string _extraText, RewardCommandsDelegate rewardCommands)
    {
        textInButtonOption = _textInOption;
        myEventInfo = _myEventInfo;
        extraTextInButtonOption = _extraText;
        _rewardCommands = rewardCommands;
    }

    /// <summary>
    /// Struct to put all the data structured. Inside a effects percentage there is a list
    /// that contains the differents effects that will be before the final.
    /// </summary>
    public struct effectsAndProbability
    {
        public readonly int percentajeEffect;
        public readonly List<Command> effectList;
        /// <summary>
        /// This description is the one getting after selecting the choice.
        /// </summary>
        public readonly string descriptionTextAfterChoosing;
        /// <summary>
        /// The list is stored by reference, so later changes the caller makes to it show up in this
        /// struct.
        /// </summary>
        public effectsAndProbability(int _percentajeEffect, string _textAfterChoosing, List<Command> _effectList)
        {
            percentajeEffect = _percentajeEffect;
            descriptionTextAfterChoosing = _textAfterChoosing;
            effectList = _effectList;
        }
    }
}
