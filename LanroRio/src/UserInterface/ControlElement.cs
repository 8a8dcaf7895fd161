/*
 * Declares a class with no fields or members beyond its parameterless constructor.
 */
namespace LanroRio.UserInterface
{
    public class ControlElement
    {
        public ControlElement()
        {
        }
    }
}
