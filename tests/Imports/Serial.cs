using Xunit;

// The host stand-in's state is process-wide (active document, open documents, plug-ins, the plug-in's container), and
// the imports work on the active document: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
