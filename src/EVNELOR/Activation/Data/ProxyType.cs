/*
 * Three proxy choices: no proxy, the system's inherited settings, or a custom one.
 */
namespace EVNELOR.Activation.Data
{
    public enum ProxyType
    {
        None,
        SystemInherited,
        Custom,
    }
}
