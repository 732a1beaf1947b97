/*
 * Delegate type for callbacks that take no arguments and return nothing.
 */
namespace Landscaper
{
    public delegate void ParameterlessDelegate();
}
