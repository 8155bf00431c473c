using UnityEngine;

namespace Rewired
{
    /// <summary>
    /// Provides direct access to the elements of a Flight Pedals controller.
    /// Use controller.GetTemplate&lt;IFlightPedalsTemplate&gt;() to get this interface.
    /// </summary>
    public interface IFlightPedalsTemplate : IControllerTemplate
    {

    
        /// <summary>
        /// The Left pedal.
        /// </summary>
        IControllerTemplateAxis leftPedal { get; }
    
        /// <summary>
        /// The Right pedal.
        /// </summary>
        IControllerTemplateAxis rightPedal { get; }
    
        /// <summary>
        /// The Slide slider.
        /// </summary>
        IControllerTemplateAxis slide { get; }
    }
}
