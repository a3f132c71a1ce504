// The library's example: runs every job on the stand-ins in stubs/ and prints each result.
// Arguments: [device] [scan file]; "sim" and a file in the temp folder when they are not given.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using LIBADX;
using LIBADX.Stubs;

string devicePath = args.Length > 0 ? args[0] : "sim";
// Both files below are written to the temp folder under fixed names, so each run replaces them.
string scanFile = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "libadx-scan.txt");

// The driver is held as the _DLibadX interface, so only its members are reached from here on.
_DLibadX driver = new LibadXStub();
Console.WriteLine($"Driver version {driver.GetVersion()}");
driver.AboutBox();
// A failed Open skips the whole driver part; the server part further down runs either way.
if (!driver.Open(devicePath))
{
    Console.WriteLine($"Open {devicePath} failed: LastError {driver.LastError()}, {driver.LastErrorString()}");
}
else
{
    Console.WriteLine($"Opened {devicePath}");
    driver.set_AnalogOut(0, 10, 2.5f);
    Console.WriteLine($"AnalogOut[0] reads back {driver.get_AnalogOut(0, 10)}");
    driver.set_DigitalDirection(1, 0xFF);
    driver.set_DigitalOut(1, 0x5A);
    driver.set_DigitalOutLine(1, 0, true);
    Console.WriteLine($"Port 1: direction {driver.get_DigitalDirection(1)}, DigitalOut {driver.get_DigitalOut(1)}, DigitalIn {driver.get_DigitalIn(1)}, line 0 out {driver.get_DigitalOutLine(1, 0)} in {driver.get_DigitalInLine(1, 0)}");
    // The cast turns a plain number into the enum whatever its member names are, and the read-back
    // prints it as that number again.
    driver.set_Route(0, (LxRoute)2);
    Console.WriteLine($"Route[0] is {(int)driver.get_Route(0)}");

    // ScanPrepare sets the sample count and clears the channel list, so the channel calls must
    // follow it. Channel 0 is the analog input and channel 1 is the digital port.
    driver.ScanPrepare(1000f, 4);
    driver.ScanAnalogIn(0, 10);
    driver.ScanDigitalIn(1);
    Console.WriteLine($"Scan: {driver.Scan()}");
    // Under LibadXStub, each channel repeats its one reading, so the loop prints 2.5 2.5 2.5 1.25
    // for channel 0 and 91 four times for channel 1.
    driver.set_Sample(0, 3, 1.25f);
    // Positions 0 to 3 are the four samples that ScanPrepare asked for.
    for (int channel = 0; channel < 2; channel++)
        Console.WriteLine($"  channel {channel}: {driver.get_Sample(channel, 0)} {driver.get_Sample(channel, 1)} {driver.get_Sample(channel, 2)} {driver.get_Sample(channel, 3)}");
    Console.WriteLine($"ScanSave {scanFile}: {driver.ScanSave(scanFile)}");
    // FileOpen gives null when it fails, and the cast keeps that null, which the check below
    // handles.
    INvxFile saved = (INvxFile)driver.FileOpen(scanFile);
    Console.WriteLine(saved == null ? $"FileOpen failed: {driver.LastErrorString()}" : $"The saved scan has {saved.SignalCount()} signals");

    // Each FileCreate call after FileCreatePrepare adds one signal and returns its index, so
    // analog is 0 and digital is 1 under LibadXStub.
    driver.FileCreatePrepare(8);
    int analog = driver.FileCreateAnalogIn();
    int digital = driver.FileCreateDigital(8);
    string created = Path.Combine(Path.GetTempPath(), "libadx-created.txt");
    INvxFile file = (INvxFile)driver.FileCreate(created);
    // Closing and then opening the file again reads it back from disk, so the count printed comes
    // from what was written.
    file.Close();
    file.Open(created);
    Console.WriteLine($"Created {created} with signals {analog} and {digital}; opened again: {file.SignalCount()} signals, signal 1 is a {file.Signal(1).GetType().Name}");
    file.Close();
    driver.Close();
}

// Two servers are of type 1 (ids 10 and 11) and one is of type 2, so CountServers gives 2 and 1.
BMCSADXStub stub = new BMCSADXStub((1, 10), (1, 11), (2, 20));
BMCSADX server = stub;
// The handlers are kept in variables so that the same delegate can be removed later.
_DBMCSADXEvents_OnDeviceStateChangedEventHandler first = () => Console.WriteLine("  event OnDeviceStateChanged, handler 1");
_DBMCSADXEvents_OnDeviceStateChangedEventHandler second = () => Console.WriteLine("  event OnDeviceStateChanged, handler 2");
server.OnServerError += (error, id) => Console.WriteLine($"  event OnServerError: error {error}, server {id}");
server.OnDeviceStateChanged += first;
server.OnDeviceStateChanged += second;
server.OnDeviceSettingsChanged += () => Console.WriteLine("  event OnDeviceSettingsChanged");
server.OnScanState += (state, value) => Console.WriteLine($"  event OnScanState: state {(int)state}, value {value}");
server.AboutBox();
Console.WriteLine($"CountServers(1) = {server.CountServers(1)}, CountServers(2) = {server.CountServers(2)}");
Console.WriteLine("AccessServer(1, 10):");
// A known server raises OnDeviceStateChanged to both handlers before the call returns.
Console.WriteLine($"  returned {server.AccessServer(1, 10, "user", "password")}");
Console.WriteLine("AccessServer(1, 99):");
// Id 99 is not a type 1 server, so OnServerError reports error 1 for server 99, and null is
// returned.
Console.WriteLine($"  returned {server.AccessServer(1, 99, "user", "password") ?? "null"}");
Console.WriteLine("The device's settings change, and its scan state:");
stub.PlaySettingsChange();
stub.PlayScanState((NvxScanState)1, 42);
// After this, the next AccessServer prints only handler 1.
server.OnDeviceStateChanged -= second;
Console.WriteLine("AccessServer(2, 20), after handler 2 is removed:");
server.AccessServer(2, 20, "user", "password");
INvxFile serverFile = (INvxFile)server.CreateFileObject();
// This creates three signals of five zero samples each.
serverFile.Create(Path.Combine(Path.GetTempPath(), "libadx-server.txt"), 3, 5);
Console.WriteLine($"CreateFileObject: created a file of {serverFile.SignalCount()} signals");
serverFile.Close();

// The provider type is read from the ComEventInterface attribute, just as BMCSADXStub finds its
// own provider, and it is built over the stub as its connection-point container.
Type driverEventProvider = typeof(_DLibadXEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
using (IDisposable provider = (IDisposable)Activator.CreateInstance(driverEventProvider, stub))
    Console.WriteLine($"Driver control events: {driverEventProvider.Name} created over the server");
// Dispose ends the event provider, so the last settings change reaches none of the handlers added
// above.
stub.Dispose();
Console.WriteLine("Server disposed; the settings change again, and no handler is called:");
stub.PlaySettingsChange();
