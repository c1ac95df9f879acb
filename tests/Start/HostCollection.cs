using Xunit;

namespace Tests.Start
{
    /// <summary>Tests that drive CADHost share its static state (drawing, project manager,
    /// palette): put them in this collection so they never run in parallel.</summary>
    [CollectionDefinition("CADHost", DisableParallelization = true)]
    public class HostCollection { }
}
