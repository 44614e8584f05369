namespace ConfigurationManagementClient.EventHandlers {
    /// <summary>
    /// Marker of the handlers that ComponentFactory binds to the controls it creates.
    /// </summary>
    public interface IEventHandler {
    }
}
