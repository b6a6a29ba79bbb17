/*
 * Checks that pressing Return with the list script in the scene writes one expected log line.
 */
using UnityEngine;
using Xunit;

public class ListLoggerTests : World
{
    [Fact]
    public void ListLogger()
    {
        Load(0, () => Make("list").AddComponent<NewBehaviourScript1>());
        Host.Step();
        Host.Press(KeyCode.Return);
        Host.Step(2);
        Assert.Equal(new[] { "Alex And Sam in love" }, Host.log);
    }
}
