/*
 * Checks that the seven stream extensions together deliver each published event exactly once and
 * in publishing order, that the first-change task completes with the first instance change rather
 * than a later one, and that cancelling its token cancels the task.
 */
using System.Reactive.Linq;
using BriveRel.Runtime;
using Xunit;

namespace BriveRel.Reactive.Tests;

public class WorkflowRuntimeObservableExtensionsTests
{
    /// <summary>
    /// xUnit creates a new class instance for each test, so every test gets its own runtime.
    /// </summary>
    private readonly WorkflowRuntime runtime = new();

    [Fact]
    public void EachStreamCarriesItsOwnEventsOnceInOrder()
    {
        var seen = new List<object>();
        Observable.Merge<object>(runtime.ToObservable(), runtime.ToActivityLifecycleObservable(),
            runtime.ToTimerLifecycleObservable(), runtime.ToHumanTaskLifecycleObservable(),
            runtime.ToCommandAcceptedObservable(), runtime.ToEngineHealthObservable(),
            runtime.ToEngineNoticesObservable()).Subscribe(seen.Add);
        object[] published = [new EngineNotices(), new InstanceStateChanged(), new ActivityLifecycle(),
            new TimerLifecycle(), new HumanTaskLifecycle(), new CommandAccepted(), new EngineHealth()];
        Array.ForEach(published, runtime.Publish);
        Assert.Equal(published, seen);
    }

    [Fact]
    public async Task TaskGivesTheFirstInstanceChange()
    {
        var first = new InstanceStateChanged();
        var task = runtime.FirstInstanceStateChangedAsync();
        runtime.Publish(first);
        runtime.Publish(new InstanceStateChanged());
        // Records with no members compare equal by value, so only a reference check tells the
        // first event from the second.
        Assert.Same(first, await task);
    }

    [Fact]
    public void CancelledTokenCancelsTheTask()
    {
        using var cancellation = new CancellationTokenSource();
        var task = runtime.FirstInstanceStateChangedAsync(cancellation.Token);
        cancellation.Cancel();
        Assert.True(task.IsCanceled);
    }
}
