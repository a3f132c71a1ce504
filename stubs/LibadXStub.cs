// Stand-in for the LIBADX driver control (_DLibadX) and its measuring device, which Linux can't have.
// Its devices are named "sim" or "sim:N". Outputs loop back to inputs, as through a loopback plug;
// scans read the inputs, and files go through NvxFileStub in its one format.
namespace LIBADX.Stubs {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    public sealed class LibadXStub : _DLibadX
    {
        public const int Version = 100;
        private const int OpenError = 1, ScanError = 2, FileError = 3;

        private Device device;
        private int lastError;
        private string lastErrorString = "";
        private int fileSamples, fileSignals;

        /// <summary>The state of an open device, which its Close drops.</summary>
        private sealed class Device
        {
            internal readonly Dictionary<int, float> AnalogOut = new Dictionary<int, float>();
            internal readonly Dictionary<int, int> DigitalOut = new Dictionary<int, int>();
            internal readonly Dictionary<int, int> DigitalDirection = new Dictionary<int, int>();
            internal readonly Dictionary<int, LxRoute> Route = new Dictionary<int, LxRoute>();
            internal readonly List<Func<float>> ScanChannels = new List<Func<float>>();
            internal int ScanSamples;
            internal float[][] Scan;
        }

        private Device OpenDevice => device ?? throw new InvalidOperationException("no device is open");

        private bool Fail(int error, string text)
        {
            lastError = error;
            lastErrorString = text;
            return false;
        }

        public bool Open(string path)
        {
            if (!Regex.IsMatch(path ?? "", @"^sim(:\d+)?$"))
                return Fail(OpenError, "no device at '" + path + "'");
            device = new Device();
            lastError = 0;
            lastErrorString = "";
            return true;
        }

        public void Close()
        {
            device = null;
        }

        public int GetVersion() => Version;

        public int LastError() => lastError;

        public string LastErrorString() => lastErrorString;

        public void ScanPrepare(float sample_rate, int samples)
        {
            OpenDevice.ScanChannels.Clear();
            OpenDevice.ScanSamples = samples;
        }

        public void ScanAnalogIn(int index, int range)
        {
            Device open = OpenDevice;
            open.ScanChannels.Add(() => open.AnalogOut.GetValueOrDefault(index));
        }

        public void ScanDigitalIn(int index)
        {
            Device open = OpenDevice;
            open.ScanChannels.Add(() => open.DigitalOut.GetValueOrDefault(index));
        }

        public bool Scan()
        {
            Device open = OpenDevice;
            if (open.ScanChannels.Count == 0 || open.ScanSamples <= 0)
                return Fail(ScanError, "the scan setup has no channel or no sample");
            open.Scan = open.ScanChannels.Select(read => Enumerable.Repeat(read(), open.ScanSamples).ToArray()).ToArray();
            return true;
        }

        public bool ScanSave(string path)
        {
            if (OpenDevice.Scan == null)
                return Fail(ScanError, "no scan to save");
            try
            {
                NvxFileStub.Write(path, OpenDevice.Scan);
                return true;
            }
            catch (Exception e)
            {
                return Fail(FileError, e.Message);
            }
        }

        public float get_AnalogOut(int index, int range) => OpenDevice.AnalogOut.GetValueOrDefault(index);

        public void set_AnalogOut(int index, int range, float value) => OpenDevice.AnalogOut[index] = value;

        public int get_DigitalIn(int index) => OpenDevice.DigitalOut.GetValueOrDefault(index);

        public int get_DigitalOut(int index) => OpenDevice.DigitalOut.GetValueOrDefault(index);

        public void set_DigitalOut(int index, int value) => OpenDevice.DigitalOut[index] = value;

        public bool get_DigitalInLine(int index, int line) => (get_DigitalIn(index) >> line & 1) != 0;

        public bool get_DigitalOutLine(int index, int line) => (get_DigitalOut(index) >> line & 1) != 0;

        public void set_DigitalOutLine(int index, int line, bool value)
        {
            int port = get_DigitalOut(index);
            set_DigitalOut(index, value ? port | 1 << line : port & ~(1 << line));
        }

        public int get_DigitalDirection(int index) => OpenDevice.DigitalDirection.GetValueOrDefault(index);

        public void set_DigitalDirection(int index, int value) => OpenDevice.DigitalDirection[index] = value;

        public float get_Sample(int index, int pos) => Scanned()[index][pos];

        public void set_Sample(int index, int pos, float value) => Scanned()[index][pos] = value;

        private float[][] Scanned() => OpenDevice.Scan ?? throw new InvalidOperationException("no scan has run");

        public LxRoute get_Route(int index) => OpenDevice.Route.GetValueOrDefault(index);

        public void set_Route(int index, LxRoute value) => OpenDevice.Route[index] = value;

        public object FileOpen(string path)
        {
            NvxFileStub file = new NvxFileStub();
            try
            {
                file.Open(path);
                return file;
            }
            catch (Exception e)
            {
                Fail(FileError, e.Message);
                return null;
            }
        }

        public void FileCreatePrepare(int samples)
        {
            fileSamples = samples;
            fileSignals = 0;
        }

        public int FileCreateAnalogIn() => fileSignals++;

        public int FileCreateDigital(int lines) => fileSignals++;

        public object FileCreate(string path)
        {
            NvxFileStub file = new NvxFileStub();
            try
            {
                file.Create(path, fileSignals, fileSamples);
                return file;
            }
            catch (Exception e)
            {
                Fail(FileError, e.Message);
                return null;
            }
        }

        public void AboutBox()
        {
            Console.WriteLine("LIBADX driver stand-in, version " + Version);
        }
    }
}
