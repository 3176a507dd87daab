// Stand-in for the dispensing machine: each input line "OK" or "NG" is a finished part with that
// result, "CLEAR" is the machine's counter reset. Reading stops at the end of the input.
using System;
using System.IO;
using System.Threading;

namespace Dispenser
{
    public class StandardInputDispenser
    {
        private readonly TextReader _input;

        public StandardInputDispenser(TextReader input)
        {
            _input = input;
        }

        /// <summary>
        /// A part is finished: true when it is OK, false when NG.
        /// </summary>
        public event Action<bool> OnPartFinished;

        public event Action OnCounterCleared;

        /// <summary>
        /// Reads the input on a background thread.
        /// </summary>
        public void Start()
        {
            new Thread(Read) { IsBackground = true, Name = "Dispenser" }.Start();
        }

        private void Read()
        {
            string line;
            while ((line = _input.ReadLine()) != null)
            {
                switch (line.Trim().ToUpperInvariant())
                {
                    case "OK":
                        OnPartFinished?.Invoke(true);
                        break;
                    case "NG":
                        OnPartFinished?.Invoke(false);
                        break;
                    case "CLEAR":
                        OnCounterCleared?.Invoke();
                        break;
                }
            }
        }
    }
}
