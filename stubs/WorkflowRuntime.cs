// Stands in for the BriveRel.Runtime workflow engine, which is not available here.
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace BriveRel.Runtime;

public interface IWorkflowRuntimeObservables
{
    IObservable<InstanceStateChanged> InstanceStateChanged { get; }
    IObservable<ActivityLifecycle> ActivityLifecycle { get; }
    IObservable<TimerLifecycle> TimerLifecycle { get; }
    IObservable<HumanTaskLifecycle> HumanTaskLifecycle { get; }
    IObservable<CommandAccepted> CommandAccepted { get; }
    IObservable<EngineHealth> EngineHealth { get; }
    IObservable<EngineNotices> EngineNotices { get; }
}

public record InstanceStateChanged;
public record ActivityLifecycle;
public record TimerLifecycle;
public record HumanTaskLifecycle;
public record CommandAccepted;
public record EngineHealth;
public record EngineNotices;

public class WorkflowRuntime : IWorkflowRuntimeObservables
{
    private readonly Subject<object> events = new();

    public void Publish(object runtimeEvent) => events.OnNext(runtimeEvent);

    public IObservable<InstanceStateChanged> InstanceStateChanged => events.OfType<InstanceStateChanged>();
    public IObservable<ActivityLifecycle> ActivityLifecycle => events.OfType<ActivityLifecycle>();
    public IObservable<TimerLifecycle> TimerLifecycle => events.OfType<TimerLifecycle>();
    public IObservable<HumanTaskLifecycle> HumanTaskLifecycle => events.OfType<HumanTaskLifecycle>();
    public IObservable<CommandAccepted> CommandAccepted => events.OfType<CommandAccepted>();
    public IObservable<EngineHealth> EngineHealth => events.OfType<EngineHealth>();
    public IObservable<EngineNotices> EngineNotices => events.OfType<EngineNotices>();
}
