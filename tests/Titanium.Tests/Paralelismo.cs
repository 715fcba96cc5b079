// Mono's test host now and then crashes when test classes run in parallel; they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
