/*
 * Declares an empty internal class with no fields, methods or behavior.
 */
namespace CYTAVIK
{
    internal class ADOX
    {
    }
}
