// Stand-in for the driver's measurement-file object (INvxFile) and its signals (INvxSignal), which
// are COM objects that Linux can't have. Every file the stand-ins write and read is plain text: the
// header line, then one line a signal with its samples, separated by spaces.
namespace LIBADX.Stubs {
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    public sealed class NvxFileStub : INvxFile
    {
        private const string Header = "NVX-STUB 1";
        private float[][] signals = new float[0][];

        public void Open(string fileName)
        {
            string[] lines = File.ReadAllLines(fileName);
            if (lines.Length == 0 || lines[0] != Header)
                throw new InvalidDataException(fileName + " is not a measurement file");
            signals = lines.Skip(1).Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries)
                .Select(value => float.Parse(value, CultureInfo.InvariantCulture)).ToArray()).ToArray();
        }

        public void Create(string fileName, int sigCount, int sampCount)
        {
            float[][] zeros = Enumerable.Range(0, sigCount).Select(_ => new float[sampCount]).ToArray();
            Write(fileName, zeros);
            signals = zeros;
        }

        public void Close()
        {
            signals = new float[0][];
        }

        public int SignalCount()
        {
            return signals.Length;
        }

        public INvxSignal Signal(int index)
        {
            if (index < 0 || index >= signals.Length)
                throw new ArgumentOutOfRangeException(nameof(index), index, "the file has " + signals.Length + " signals");
            return new NvxSignalStub();
        }

        internal static void Write(string fileName, float[][] signals)
        {
            File.WriteAllLines(fileName, new[] { Header }.Concat(signals.Select(samples =>
                string.Join(" ", samples.Select(value => value.ToString("R", CultureInfo.InvariantCulture))))));
        }
    }

    public sealed class NvxSignalStub : INvxSignal
    {
    }
}
