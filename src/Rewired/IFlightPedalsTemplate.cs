namespace Rewired {
    /// <summary>
    /// Flight pedals Controller Template interface.
    /// Extends IControllerTemplate.
    /// </summary>
    public interface IFlightPedalsTemplate : IControllerTemplate {

        /// <summary>
        /// Gets the left pedal control.
        /// </summary>
        IControllerTemplateAxis leftPedal { get; }

        /// <summary>
        /// Gets the right pedal control.
        /// </summary>
        IControllerTemplateAxis rightPedal { get; }

        /// <summary>
        /// Gets the slide control.
        /// </summary>
        IControllerTemplateAxis slide { get; }
    }
}
