/*
 * Checks BMCSADXStub through the BMCSADX interface: counting and reaching servers, the event each
 * call raises, adding and removing handlers, Dispose, and building the driver-control event
 * provider. xUnit creates the class for each test, so every test starts with the same three
 * servers and an empty calls list. Handlers append a text to calls, and each assertion compares
 * the whole list in order, so an extra or missing event fails it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using LIBADX;
using LIBADX.Stubs;
using Xunit;

public class ServerTests
{
    /// <summary>
    /// Type 1 has two servers (10 and 11), type 2 has one, and type 3 has none.
    /// </summary>
    private readonly BMCSADXStub stub = new BMCSADXStub((1, 10), (1, 11), (2, 20));
    private readonly List<string> calls = new List<string>();

    private BMCSADX Server => stub;

    [Fact]
    public void ServersAreCountedAccessedAndGiveFileObjects()
    {
        Server.OnServerError += (error, id) => calls.Add($"error {error} {id}");
        Server.OnDeviceStateChanged += () => calls.Add("state");

        Assert.Equal(2, Server.CountServers(1));
        Assert.Equal(0, Server.CountServers(3));
        Assert.NotNull(Server.AccessServer(1, 11, "user", "password"));
        Assert.Equal(new[] { "state" }, calls);
        // Id 10 exists only as a type 1 server, and a match needs both type and id, so this call
        // raises the error with id 10.
        Assert.Null(Server.AccessServer(2, 10, "user", "password"));
        Assert.Equal(new[] { "state", $"error {BMCSADXStub.UnknownServerError} 10" }, calls);

        string path = Path.GetTempFileName();
        ((INvxFile)Server.CreateFileObject()).Create(path, 3, 4);
        INvxFile file = (INvxFile)Server.CreateFileObject();
        file.Open(path);
        Assert.Equal(3, file.SignalCount());
    }

    [Fact]
    public void EachHandlerGetsOnlyItsOwnEventWithItsArguments()
    {
        Server.OnScanState += (state, value) => calls.Add($"scan {(int)state} {value}");
        Server.OnDeviceSettingsChanged += () => calls.Add("settings");

        stub.PlayScanState((NvxScanState)3, 7);
        stub.PlaySettingsChange();

        Assert.Equal(new[] { "scan 3 7", "settings" }, calls);
    }

    [Fact]
    public void RemovingAHandlerStopsOnlyThatOne()
    {
        _DBMCSADXEvents_OnDeviceSettingsChangedEventHandler first = () => calls.Add("first");
        _DBMCSADXEvents_OnDeviceSettingsChangedEventHandler second = () => calls.Add("second");
        Server.OnDeviceSettingsChanged += first;
        Server.OnDeviceSettingsChanged += second;
        // The second handler is added twice. One removal leaves one copy, removing a lambda that
        // was never added changes nothing, and removing the first handler leaves "second" to run
        // once.
        Server.OnDeviceSettingsChanged += second;

        Server.OnDeviceSettingsChanged -= second;
        Server.OnDeviceSettingsChanged -= () => calls.Add("never added");
        Server.OnDeviceSettingsChanged -= first;
        stub.PlaySettingsChange();

        Assert.Equal(new[] { "second" }, calls);
    }

    [Fact]
    public void AfterDisposeNoEventReachesAHandler()
    {
        Server.OnDeviceSettingsChanged += () => calls.Add("settings");
        Server.OnScanState += (state, value) => calls.Add("scan");

        // Dispose comes before the plays, so no handler runs.
        stub.Dispose();
        stub.PlaySettingsChange();
        stub.PlayScanState((NvxScanState)1, 1);

        Assert.Empty(calls);
    }

    [Fact]
    public void DriverControlEventProviderIsCreatedOverAConnectionPointContainer()
    {
        Type provider = typeof(_DLibadXEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;

        using (IDisposable events = (IDisposable)Activator.CreateInstance(provider, stub))
            Assert.IsAssignableFrom<_DLibadXEvents_Event>(events);
        // The provider needs a connection-point container, so a plain object fails the cast in its
        // constructor, and Activator wraps that failure in TargetInvocationException.
        Exception error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(provider, new object()));
        Assert.IsType<InvalidCastException>(error.InnerException);
    }
}
