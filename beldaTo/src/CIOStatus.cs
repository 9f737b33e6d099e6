/*
 * Keeps a local image of the controller's input, output and memory I/O as arrays of words, and
 * reads or writes it by bit, byte, word, double word or real. Bit n lives in word n / 16 at bit n
 * % 16. Byte n lives in word n / 2, as its low byte when n is even and its high byte when n is
 * odd. Update reloads the words from the controller. UpdateIOSizes reallocates and zeroes the
 * input and output arrays to a new size. Most accessors quietly return 0 or ignore a write past
 * the end of the array. Some input and output positions are masked when the controller's hand I/O
 * is installed.
 */
namespace beldaTo
{
    using System;
    using System.Runtime.CompilerServices;

    internal class CIOStatus
    {
        /// <summary>
        /// Default array sizes used by the constructor and by UpdateIOSizes when no size is given.
        /// The input and output arrays can later hold fewer words, so read NumOfInputWords or
        /// NumOfOutputWords for their current length.
        /// </summary>
        public static int NUM_INPUT_WORDS = 0x1c0;
        public static int NUM_OUTPUT_WORDS = 0x1c0;
        public static int NUM_INPUT_REALS = 0xe0;
        public static int NUM_OUTPUT_REALS = 0xe0;
        public static int NUM_MEM_WORDS = 0x40;
        private CController m_controller;
        /// <summary>
        /// Each int holds one 16-bit I/O word in its low bits.
        /// </summary>
        private int[] m_inputWords;
        private int[] m_outputWords;
        private float[] m_inputReals;
        private float[] m_outputReals;
        /// <summary>
        /// Memory words are allocated once at NUM_MEM_WORDS and never resized, so the memory
        /// accessors test against that constant.
        /// </summary>
        private int[] m_memWords;

        /// <summary>
        /// Arrays are sized from the static defaults at the moment of construction, then explicitly
        /// zeroed.
        /// </summary>
        public CIOStatus(CController controller)
        {
            m_controller = controller;
            m_inputWords = new int[NUM_INPUT_WORDS];
            m_outputWords = new int[NUM_OUTPUT_WORDS];
            m_inputReals = new float[NUM_INPUT_REALS];
            m_outputReals = new float[NUM_OUTPUT_REALS];
            m_memWords = new int[NUM_MEM_WORDS];
            Array.Clear(m_inputWords, 0, m_inputWords.Length);
            Array.Clear(m_outputWords, 0, m_outputWords.Length);
            Array.Clear(m_inputReals, 0, m_inputReals.Length);
            Array.Clear(m_outputReals, 0, m_outputReals.Length);
            Array.Clear(m_memWords, 0, m_memWords.Length);
        }

        /// <summary>
        /// Exposed as MemWords for languages that use named indexers. Unlike the other accessors it
        /// has no range check, so an index outside 0 to NUM_MEM_WORDS - 1 throws.
        /// </summary>
        [IndexerName("MemWords")]
        public int this[int index]
        {
            get
            {
                return m_memWords[index];
            }
            set
            {
                m_memWords[index] = value;
            }
        }

        /// <summary>
        /// Returns 0 or 1; for example, index 37 reads bit 5 of word 2. An index beyond the array
        /// yields 0.
        /// </summary>
        public int get_InputBits(int index)
        {
            int wordIndex = index / 0x10;
            int[] words = m_inputWords;
            if (wordIndex >= words.Length)
            {
                return 0;
            }
            if ((words[wordIndex] & (1 << (index % 0x10))) != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Any nonzero value sets the bit and zero clears it; writes past the array are dropped.
        /// </summary>
        public void set_InputBits(int index, int value)
        {
            int wordIndex = index / 0x10;
            int[] words = m_inputWords;
            if (wordIndex < words.Length)
            {
                if (value != 0)
                {
                    words[wordIndex] = (1 << (index % 0x10)) | words[wordIndex];
                }
                else
                {
                    words[wordIndex] = ~(1 << (index % 0x10)) & words[wordIndex];
                }
            }
        }

        /// <summary>
        /// For example, index 5 reads the high byte of word 2. The high byte is taken with a plain
        /// shift, so any bits above bit 15 in the word would come through with it.
        /// </summary>
        public int get_InputBytes(int index)
        {
            int byteValue;
            int wordIndex = index / 2;
            int[] words = m_inputWords;
            if (wordIndex >= words.Length)
            {
                return 0;
            }
            if ((index % 2) != 0)
            {
                byteValue = words[wordIndex] >> 8;
            }
            else
            {
                byteValue = words[wordIndex] & 0xff;
            }
            // Input byte 2 is the low byte of word 1; with hand inputs installed only its lowest
            // two bits are kept.
            if ((index == 2) && m_controller.IOConfiguration.handInputs.installed)
            {
                byteValue &= 3;
            }
            return byteValue;
        }

        /// <summary>
        /// Applies the same hand-input mask as the getter before storing, so byte 2 keeps only its
        /// two lowest bits.
        /// </summary>
        public void set_InputBytes(int index, int value)
        {
            if ((index == 2) && m_controller.IOConfiguration.handInputs.installed)
            {
                value &= 3;
            }
            int i = index & 1;
            bool highByte = (i > 0) ? true : false;
            int wordIndex = index / 2;
            int[] words = m_inputWords;
            if (wordIndex < words.Length)
            {
                int word = words[wordIndex];
                if (highByte)
                {
                    // For example, a word 0x1234 with byte value 0xAB written to the odd index
                    // becomes 0xAB34; written to the even index it becomes 0x12AB.
                    words[wordIndex] = (word & 0xff) + (value * 0x100);
                }
                else
                {
                    words[wordIndex] = (word & 0xff00) + value;
                }
            }
        }

        /// <summary>
        /// Word 1 is reduced to its two lowest bits when hand inputs are installed, matching the
        /// byte 2 mask.
        /// </summary>
        public int get_InputWords(int index)
        {
            int word;
            int[] words = m_inputWords;
            if (index >= words.Length)
            {
                return 0;
            }
            word = words[index];
            if ((index == 1) && m_controller.IOConfiguration.handInputs.installed)
            {
                word &= 3;
            }
            return word;
        }

        /// <summary>
        /// The hand-input mask is applied before storing, so the image never holds other bits in
        /// word 1.
        /// </summary>
        public void set_InputWords(int index, int value)
        {
            int[] words = m_inputWords;
            if (index < words.Length)
            {
                if ((index == 1) && m_controller.IOConfiguration.handInputs.installed)
                {
                    value &= 3;
                }
                words[index] = value;
            }
        }

        /// <summary>
        /// Returns 0 past the end. The reals arrays are filled only through the setters, so Update
        /// and CopyStatus leave them unchanged.
        /// </summary>
        public float get_InputReals(int index)
        {
            float[] reals = m_inputReals;
            if (index >= reals.Length)
            {
                return 0f;
            }
            return reals[index];
        }

        public void set_InputReals(int index, float value)
        {
            float[] reals = m_inputReals;
            if (index < reals.Length)
            {
                reals[index] = value;
            }
        }

        /// <summary>
        /// Current length of the input array, which UpdateIOSizes may have changed from
        /// NUM_INPUT_WORDS.
        /// </summary>
        public int NumOfInputWords
        {
            get
            {
                return m_inputWords.Length;
            }
        }

        public int NumOfOutputWords
        {
            get
            {
                return m_outputWords.Length;
            }
        }

        /// <summary>
        /// Returns the bit's weight rather than 1: index 19 with the bit set returns 8. Callers
        /// should test for nonzero.
        /// </summary>
        public int get_OutputBits(int index)
        {
            int wordIndex = index / 0x10;
            int[] words = m_outputWords;
            if (wordIndex >= words.Length)
            {
                return 0;
            }
            return (words[wordIndex] & (1 << (index % 0x10)));
        }

        public void set_OutputBits(int index, int value)
        {
            int wordIndex = index / 0x10;
            int[] words = m_outputWords;
            if (wordIndex < words.Length)
            {
                if (value != 0)
                {
                    words[wordIndex] = (1 << (index % 0x10)) | words[wordIndex];
                }
                else
                {
                    words[wordIndex] = ~(1 << (index % 0x10)) & words[wordIndex];
                }
            }
        }

        /// <summary>
        /// Same byte layout as get_InputBytes, but the hand mask applies to a different position.
        /// </summary>
        public int get_OutputBytes(int index)
        {
            int byteValue;
            int wordIndex = index / 2;
            int[] words = m_outputWords;
            if (wordIndex >= words.Length)
            {
                return 0;
            }
            if ((index % 2) != 0)
            {
                byteValue = words[wordIndex] >> 8;
            }
            else
            {
                byteValue = words[wordIndex] & 0xff;
            }
            // Output byte 1 is the high byte of word 0; with hand outputs installed only its low
            // four bits are kept.
            if ((index == 1) && m_controller.IOConfiguration.handOutputs.installed)
            {
                byteValue &= 15;
            }
            return byteValue;
        }

        /// <summary>
        /// Masks byte 1 to four bits when hand outputs are installed, then merges the value into
        /// word index / 2 as in set_InputBytes.
        /// </summary>
        public void set_OutputBytes(int index, int value)
        {
            if ((index == 1) && m_controller.IOConfiguration.handOutputs.installed)
            {
                value &= 15;
            }
            int i = index & 1;
            bool highByte = (i > 0) ? true : false;
            int wordIndex = index / 2;
            int[] words = m_outputWords;
            if (wordIndex < words.Length)
            {
                int word = words[wordIndex];
                if (highByte)
                {
                    words[wordIndex] = (word & 0xff) + (value * 0x100);
                }
                else
                {
                    words[wordIndex] = (word & 0xff00) + value;
                }
            }
        }

        /// <summary>
        /// With hand outputs installed, word 0 keeps 12 bits: the eight bits of byte 0 plus the
        /// four kept from byte 1.
        /// </summary>
        public int get_OutputWords(int index)
        {
            int word;
            int[] words = m_outputWords;
            if (index >= words.Length)
            {
                return 0;
            }
            word = words[index];
            if ((index == 0) && m_controller.IOConfiguration.handOutputs.installed)
            {
                word &= 0xfff;
            }
            return word;
        }

        public void set_OutputWords(int index, int value)
        {
            int[] words = m_outputWords;
            if (index < words.Length)
            {
                // The same 12-bit mask as the getter, so the stored word 0 matches what
                // get_OutputWords returns.
                if ((index == 0) && m_controller.IOConfiguration.handOutputs.installed)
                {
                    value &= 0xfff;
                }
                words[index] = value;
            }
        }

        /// <summary>
        /// Returns 0 past the end of the output reals array.
        /// </summary>
        public float get_OutputReals(int index)
        {
            float[] reals = m_outputReals;
            if (index >= reals.Length)
            {
                return 0f;
            }
            return reals[index];
        }

        public void set_OutputReals(int index, float value)
        {
            float[] reals = m_outputReals;
            if (index < reals.Length)
            {
                reals[index] = value;
            }
        }

        /// <summary>
        /// Returns 0 or 1. The 64 memory words give bit indexes 0 to 1023; higher indexes read as
        /// 0.
        /// </summary>
        public int get_MemBits(int index)
        {
            int wordIndex = index / 0x10;
            if (wordIndex >= NUM_MEM_WORDS)
            {
                return 0;
            }
            if ((m_memWords[wordIndex] & (1 << (index % 0x10))) != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Any nonzero value sets the bit and zero clears it; indexes past bit 1023 are ignored.
        /// </summary>
        public void set_MemBits(int index, int value)
        {
            int wordIndex = index / 0x10;
            if (wordIndex < NUM_MEM_WORDS)
            {
                if (value != 0)
                {
                    m_memWords[wordIndex] = (1 << (index % 0x10)) | m_memWords[wordIndex];
                }
                else
                {
                    m_memWords[wordIndex] = ~(1 << (index % 0x10)) & m_memWords[wordIndex];
                }
            }
        }

        /// <summary>
        /// Both halves are masked to 8 bits, so a memory byte is always 0 to 255.
        /// </summary>
        public int get_MemBytes(int index)
        {
            int wordIndex = index / 2;
            if (wordIndex >= NUM_MEM_WORDS)
            {
                return 0;
            }
            if ((index % 2) == 0)
            {
                return (m_memWords[wordIndex] & 0xff);
            }
            return ((m_memWords[wordIndex] >> 8) & 0xff);
        }

        /// <summary>
        /// Uses the same low/high byte merge as the input and output byte setters.
        /// </summary>
        public void set_MemBytes(int index, int value)
        {
            int i = index & 1;
            bool highByte = (i > 0) ? true : false;
            int wordIndex = index / 2;
            if (wordIndex < NUM_MEM_WORDS)
            {
                int[] words = m_memWords;
                int word = words[wordIndex];
                if (highByte)
                {
                    words[wordIndex] = (word & 0xff) + (value * 0x100);
                }
                else
                {
                    words[wordIndex] = (word & 0xff00) + value;
                }
            }
        }


        /// <summary>
        /// Memory double word n spans memory words 2n and 2n + 1, low word first.
        /// </summary>
        public int get_MemDwords(int index)
        {
            // Valid indexes are 0 to 31: index 31 uses words 62 and 63, and index 32 would need
            // word 65, so it returns 0.
            int wordIndex = index * 2;
            if ((wordIndex + 1) >= NUM_MEM_WORDS)
            {
                return 0;
            }
            // For example, word 6 = 0x5678 and word 7 = 0x1234 give 0x12345678 for index 3.
            return ((m_memWords[wordIndex] & 0xffff) | (m_memWords[wordIndex + 1] << 0x10));
        }

        /// <summary>
        /// Splits the value into two 16-bit halves, low half into word 2n; indexes past 31 are
        /// ignored.
        /// </summary>
        public void set_MemDwords(int index, int value)
        {
            int wordIndex = index * 2;
            if ((wordIndex + 1) < NUM_MEM_WORDS)
            {
                m_memWords[wordIndex] = value & 0xffff;
                m_memWords[wordIndex + 1] = (value >> 0x10) & 0xffff;
            }
        }

        /// <summary>
        /// Builds a 4-byte float from input words index and index + 1, with word index as bytes 0
        /// to 1 and the next word as bytes 2 to 3, in the machine's byte order. Both words must be
        /// inside the input array, because the array access throws otherwise.
        /// </summary>
        public float GetRealInput(int index)
        {
            byte[] value = new byte[4];
            value[1] = (byte)(m_inputWords[index] >> 8);
            value[0] = (byte)m_inputWords[index];
            int nextIndex = index + 1;
            value[3] = (byte)(m_inputWords[nextIndex] >> 8);
            value[2] = (byte)m_inputWords[nextIndex];
            return BitConverter.ToSingle(value, 0);
        }

        /// <summary>
        /// Same assembly as GetRealInput over the output words. All four bytes come from the two
        /// words, so the initial GetBytes content does not reach the result.
        /// </summary>
        public float GetRealOutput(int index)
        {
            byte[] value = new byte[4];
            value = BitConverter.GetBytes(123f);
            value[1] = (byte)(m_outputWords[index] >> 8);
            value[0] = (byte)m_outputWords[index];
            int nextIndex = index + 1;
            value[3] = (byte)(m_outputWords[nextIndex] >> 8);
            value[2] = (byte)m_outputWords[nextIndex];
            return BitConverter.ToSingle(value, 0);
        }

        /// <summary>
        /// Copies words through the source's getters, so hand-I/O masks on input word 1 and output
        /// word 0 apply. Positions the source lacks read as 0. Memory words are copied directly,
        /// which works because both memory arrays have NUM_MEM_WORDS entries. Reals are not copied.
        /// </summary>
        public void CopyStatus(CIOStatus srcIOStatus)
        {
            for (int i = 0; i < m_inputWords.Length; i++)
            {
                m_inputWords[i] = srcIOStatus.get_InputWords(i);
            }
            for (int j = 0; j < m_outputWords.Length; j++)
            {
                m_outputWords[j] = srcIOStatus.get_OutputWords(j);
            }
            for (int k = 0; k < m_memWords.Length; k++)
            {
                m_memWords[k] = srcIOStatus.m_memWords[k];
            }
        }

        /// <summary>
        /// Reads the input, output and memory words from the controller into the image. Nothing
        /// is read while the controller is not connected, so the image keeps its last values.
        /// </summary>
        public void Update()
        {
            if (!m_controller.IsConnected)
            {
                return;
            }
            // One controller call per word; the loop bounds follow the current array lengths,
            // which may have been set by UpdateIOSizes.
            for (int i = 0; i < m_inputWords.Length; i++)
            {
                m_inputWords[i] = m_controller.GetIO_InWord(i);
            }
            for (int j = 0; j < m_outputWords.Length; j++)
            {
                m_outputWords[j] = m_controller.GetIO_OutWord(j);
            }
            for (int k = 0; k < m_memWords.Length; k++)
            {
                m_memWords[k] = m_controller.GetMemIO_Word(k);
            }
        }

        /// <summary>
        /// Lets both sizes come from the controller's I/O configuration or the static defaults.
        /// </summary>
        public void UpdateIOSizes()
        {
            this.UpdateIOSizes(0, 0);
        }

        /// <summary>
        /// A positive count is used as given; zero or less falls back to the fieldbus master's last
        /// bit when installed, else to the default. All I/O content, including memory, is zeroed
        /// afterwards.
        /// </summary>
        public void UpdateIOSizes(int totalInputWords, int totalOutputWords)
        {
            int wordCount;
            if (totalInputWords > 0)
            {
                wordCount = totalInputWords;
            }
            else
            {
                CController.SIOConfiguration iOConfiguration = m_controller.IOConfiguration;
                if (iOConfiguration.fbusMasterInputs.installed)
                {
                    // With lastBit 255, (255 + 1) / 16 gives 16 words; a lastBit that does not end
                    // a word rounds down.
                    wordCount = (iOConfiguration.fbusMasterInputs.lastBit + 1) / 0x10;
                }
                else
                {
                    wordCount = NUM_INPUT_WORDS;
                }
            }
            m_inputWords = null;
            int[] inputWords = new int[wordCount];
            m_inputWords = inputWords;
            m_inputReals = null;
            // Two words per real, so 16 input words give 8 input reals.
            m_inputReals = new float[wordCount / 2];
            if (totalOutputWords > 0)
            {
                wordCount = totalOutputWords;
            }
            else
            {
                CController.SIOConfiguration iOConfiguration = m_controller.IOConfiguration;
                if (iOConfiguration.fbusMasterOutputs.installed)
                {
                    wordCount = (iOConfiguration.fbusMasterOutputs.lastBit + 1) / 0x10;
                }
                else
                {
                    wordCount = NUM_OUTPUT_WORDS;
                }
            }
            m_outputWords = null;
            m_outputWords = new int[wordCount];
            m_outputReals = null;
            m_outputReals = new float[wordCount / 2];
            // inputWords is the same array as m_inputWords, so this clears the new input words.
            Array.Clear(inputWords, 0, inputWords.Length);
            Array.Clear(m_outputWords, 0, m_outputWords.Length);
            Array.Clear(m_inputReals, 0, m_inputReals.Length);
            Array.Clear(m_outputReals, 0, m_outputReals.Length);
            // Memory words keep their size but are cleared along with the resized arrays, so the
            // whole image must be reloaded, for example by Update.
            Array.Clear(m_memWords, 0, m_memWords.Length);

        }


    }
}
