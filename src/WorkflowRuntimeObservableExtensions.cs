using System;
using System.Threading.Tasks;
using BriveRel.Runtime;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;

namespace BriveRel.Reactive;

/// <summary>
/// System.Reactive extension methods that surface <see cref="IWorkflowRuntimeObservables"/>
/// as IObservable&lt;T&gt; streams.
/// </summary>
public static class WorkflowRuntimeObservableExtensions
{
    /// <summary>Instance lifecycle transitions as an <see cref="IObservable{T}"/>.</summary>
    public static IObservable<InstanceStateChanged> ToObservable(this IWorkflowRuntimeObservables observables)
        => observables.InstanceStateChanged;

    /// <summary>Activity lifecycle transitions as an observable stream.</summary>
    public static IObservable<ActivityLifecycle> ToActivityLifecycleObservable(this IWorkflowRuntimeObservables observables)
        => observables.ActivityLifecycle;

    /// <summary>Timer lifecycle transitions as an observable stream.</summary>
    public static IObservable<TimerLifecycle> ToTimerLifecycleObservable(this IWorkflowRuntimeObservables observables)
        => observables.TimerLifecycle;

    /// <summary>Human task lifecycle transitions as an observable stream.</summary>
    public static IObservable<HumanTaskLifecycle> ToHumanTaskLifecycleObservable(this IWorkflowRuntimeObservables observables)
        => observables.HumanTaskLifecycle;

    /// <summary>Accepted runtime commands as an observable stream.</summary>
    public static IObservable<CommandAccepted> ToCommandAcceptedObservable(this IWorkflowRuntimeObservables observables)
        => observables.CommandAccepted;

    /// <summary>Engine health snapshots as an observable stream.</summary>
    public static IObservable<EngineHealth> ToEngineHealthObservable(this IWorkflowRuntimeObservables observables)
        => observables.EngineHealth;

    /// <summary>Engine notices as an observable stream.</summary>
    public static IObservable<EngineNotices> ToEngineNoticesObservable(this IWorkflowRuntimeObservables observables)
        => observables.EngineNotices;

    /// <summary>Returns the first <see cref="InstanceStateChanged"/> event as a Task.</summary>
    public static Task<InstanceStateChanged> FirstInstanceStateChangedAsync(
        this IWorkflowRuntimeObservables observables,
        System.Threading.CancellationToken cancellationToken = default)
        => observables.InstanceStateChanged.Take(1).ToTask(cancellationToken);
}
