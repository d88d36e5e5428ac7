// The engine stand-in is static, so every test runs in one collection, one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
