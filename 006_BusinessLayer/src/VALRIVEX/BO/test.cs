/*
 * Declares an empty internal class, visible only inside its assembly.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    internal class test
    {
    }
}
