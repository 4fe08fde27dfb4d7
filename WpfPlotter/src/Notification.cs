/*
 * Kinds of requests and errors the plotter control reports outward.
 */
namespace WpfPlotter
{
    public enum Notification
    {
        ViewVariablesTree,
        ViewProperties,
        SaveValues,
        StopSaveValues,
        ExceptionByPlot
    }
}
