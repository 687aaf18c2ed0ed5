/*
 * Declares an empty internal class, visible only within its own assembly.
 */
namespace BusinessLayer.CobroFijo
{
    internal class CobroFijoService
    {
    }
}
