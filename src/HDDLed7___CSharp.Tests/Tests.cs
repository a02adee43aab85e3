namespace HDDLed7___CSharp.Tests
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using LocalUtilities;
    using NUnit.Framework;

    /// <summary>
    /// What runs without Windows: the string helpers that RemoveDriveByLetter and Eject_Volume
    /// use, the disk class GUID as RemoveDriveByLetter hands it to setupapi, and what the start
    /// reads from Form1's resources and the Icons folder.
    /// </summary>
    [TestFixture]
    public class Tests
    {
        [Test]
        public void StrFunctionTakesItsPartsAndThrowsOutOfRange()
        {
            // left and right throw rather than clamp when asked for more characters than the
            // string holds.
            Assert.AreEqual("E:", strFunction.left("E:\\", 2));
            Assert.AreEqual("ng", strFunction.right("string", 2));
            // mid counts from a zero-based index, so 1 lands on 't'. Start 4 with length 3 runs
            // past six characters and throws.
            Assert.AreEqual("tri", strFunction.mid("string", 1, 3));
            Assert.AreEqual("ring", strFunction.mid("string", 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => strFunction.left("E", 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => strFunction.right("E", 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => strFunction.mid("string", 4, 3));
            Assert.Throws<ArgumentOutOfRangeException>(() => strFunction.mid("string", 7));
        }

        [Test]
        public void RemoveDriveByLetterHandsTheDiskClassAsItsSixteenGuidBytes()
        {
            RemoveDriveByLetter.GUID guid = new RemoveDriveByLetter.GUID("53f56307b6bf11d094f200a0c91efb8b");
            // The struct must marshal to exactly 16 bytes in Guid.ToByteArray order, or setupapi
            // receives a different class.
            Assert.AreEqual(16, Marshal.SizeOf(guid));
            IntPtr native = Marshal.AllocHGlobal(16);
            Marshal.StructureToPtr(guid, native, false);
            byte[] bytes = new byte[16];
            Marshal.Copy(native, bytes, 0, 16);
            // Freed before the assert so a failed comparison does not leak the buffer.
            Marshal.FreeHGlobal(native);
            Assert.AreEqual(new Guid("53f56307-b6bf-11d0-94f2-00a0c91efb8b").ToByteArray(), bytes);
        }

        [Test]
        public void StartFindsForm1ResourcesAndEveryDriveIcon()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            Assert.IsNotEmpty(resources.GetString("Label1.Text"));
            Assert.IsInstanceOf<Icon>(resources.GetObject("$this.Icon"));

            // CodeBase is a URI. LocalPath turns it into the folder holding the assembly, where
            // Icons is expected.
            string output = Path.GetDirectoryName(new Uri(typeof(Form1).Assembly.CodeBase).LocalPath);
            // Four names times 26 letters gives 104 files, one per drive letter.
            foreach (string name in new string[] { "green-off-", "green-on-", "blue-off-", "blue-on-" })
            {
                for (char letter = 'A'; letter <= 'Z'; letter++)
                {
                    string path = Path.Combine(Path.Combine(output, "Icons"), name + letter + ".ico");
                    Assert.IsTrue(File.Exists(path), path);
                }
            }
        }
    }
}
