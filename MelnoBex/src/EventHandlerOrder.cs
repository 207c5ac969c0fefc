/*
 * Event handler signature taking a sender and EventOrderArgs.
 */
namespace MelnoBex
{
    public delegate void EventHandlerOrder(object sender, EventOrderArgs e);
}
