/*
 * Checks LibadXStub through the _DLibadX interface: opening by path and the error it reports,
 * outputs read back on the inputs, scanning and saving, routes kept per channel, and creating a
 * file from a signal list. xUnit builds a new class instance for each test, so each test gets its
 * own driver and opens its device itself. Files go to fresh temporary paths, and reading them back
 * goes through FileOpen.
 */
using System.IO;
using LIBADX;
using LIBADX.Stubs;
using Xunit;

public class DriverTests
{
    private readonly _DLibadX driver = new LibadXStub();

    [Fact]
    public void DeviceOpensClosesAndABadPathFails()
    {
        // "dev0" and the empty path do not match the sim device name, so both fail and leave an
        // error.
        Assert.False(driver.Open("dev0"));
        Assert.NotEqual(0, driver.LastError());
        Assert.Contains("dev0", driver.LastErrorString());
        Assert.False(driver.Open(""));

        // A good Open clears the error left by the failed ones.
        Assert.True(driver.Open("sim:1"));
        Assert.Equal(0, driver.LastError());
        Assert.Equal("", driver.LastErrorString());
        driver.Close();
        Assert.True(driver.Open("sim"));
    }

    [Fact]
    public void OutputsReadBackOnTheInputs()
    {
        driver.Open("sim");
        driver.set_AnalogOut(1, 10, 3.5f);
        driver.set_DigitalOut(2, 0x0F);
        driver.set_DigitalOutLine(2, 1, false);
        driver.set_DigitalOutLine(2, 6, true);

        Assert.Equal(3.5f, driver.get_AnalogOut(1, 10));
        Assert.Equal(0x4D, driver.get_DigitalIn(2));
        Assert.Equal(0x4D, driver.get_DigitalOut(2));
        Assert.True(driver.get_DigitalInLine(2, 6));
        Assert.False(driver.get_DigitalInLine(2, 1));
    }

    [Fact]
    public void ScanReadsTheInputsAndSavesAFile()
    {
        driver.Open("sim");
        driver.set_AnalogOut(0, 10, 1.5f);
        driver.set_DigitalOut(1, 5);
        driver.ScanPrepare(100f, 3);
        // No channel has been added since ScanPrepare, so Scan fails.
        Assert.False(driver.Scan());
        Assert.NotEqual(0, driver.LastError());

        driver.ScanAnalogIn(0, 10);
        driver.ScanDigitalIn(1);
        Assert.True(driver.Scan());
        // Each channel repeats the one value read at Scan, so every position of channel 0 holds
        // 1.5 and channel 1 holds 5.
        Assert.Equal(1.5f, driver.get_Sample(0, 2));
        Assert.Equal(5f, driver.get_Sample(1, 0));
        driver.set_Sample(1, 2, 9f);
        Assert.Equal(9f, driver.get_Sample(1, 2));

        string path = Path.GetTempFileName();
        Assert.True(driver.ScanSave(path));
        Assert.Equal(2, ((INvxFile)driver.FileOpen(path)).SignalCount());
    }

    [Fact]
    public void RoutesAreKeptPerChannel()
    {
        driver.Open("sim");
        driver.set_Route(0, (LxRoute)1);
        driver.set_Route(1, (LxRoute)2);

        Assert.Equal((LxRoute)1, driver.get_Route(0));
        Assert.Equal((LxRoute)2, driver.get_Route(1));
    }

    [Fact]
    public void DefinedFileIsCreatedAndOpensAgain()
    {
        string path = Path.GetTempFileName();
        driver.FileCreatePrepare(10);
        // Signal indexes count from 0 in the order the signals are defined after
        // FileCreatePrepare.
        Assert.Equal(0, driver.FileCreateAnalogIn());
        Assert.Equal(1, driver.FileCreateDigital(8));
        ((INvxFile)driver.FileCreate(path)).Close();

        INvxFile file = (INvxFile)driver.FileOpen(path);
        Assert.Equal(2, file.SignalCount());
        Assert.NotNull(file.Signal(1));
        // A missing file gives null rather than an exception.
        Assert.Null(driver.FileOpen(path + ".missing"));
    }
}
