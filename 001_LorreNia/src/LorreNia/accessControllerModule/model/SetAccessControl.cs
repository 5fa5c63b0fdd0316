namespace LorreNia.accessControllerModule.model
{
    /// <summary>The body of a deviceInfoSet message (DeviceInfoSetMsg.messageBody).</summary>
    public class SetAccessControl
    {
    }
}
