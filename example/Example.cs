/*
 * Prints events from the runtime's ToObservable stream, starts waiting for the first
 * instance-state change, publishes three events, then prints the awaited result.
 */
#:project ../src/BriveRel.Reactive.csproj
using BriveRel.Reactive;
using BriveRel.Runtime;

var runtime = new WorkflowRuntime();
runtime.ToObservable().Subscribe(change => Console.WriteLine($"stream: {change}"));
var first = runtime.FirstInstanceStateChangedAsync();
runtime.Publish(new InstanceStateChanged());
runtime.Publish(new ActivityLifecycle());
runtime.Publish(new InstanceStateChanged());
Console.WriteLine($"first: {await first}");
