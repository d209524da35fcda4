/// <summary>
/// Marker attribute that takes a type argument, which its empty constructor neither uses nor
/// stores.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
  public MonoPInvokeCallbackAttribute(System.Type type) {}
}
