namespace HDDLed7___CSharp.Tests
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using LocalUtilities;
    using NUnit.Framework;

    /// <summary>
    /// What runs without Windows: the string helpers that RemoveDriveByLetter and Eject_Volume
    /// use, and what the start reads from Form1's resources and the Icons folder.
    /// </summary>
    [TestFixture]
    public class Tests
    {
        [Test]
        public void StrFunctionTakesItsPartsAndThrowsOutOfRange()
        {
            Assert.AreEqual("E:", strFunction.left("E:\\", 2));
            Assert.AreEqual("ng", strFunction.right("string", 2));
            Assert.AreEqual("tri", strFunction.mid("string", 1, 3));
            Assert.AreEqual("ring", strFunction.mid("string", 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => strFunction.left("E", 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => strFunction.right("E", 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => strFunction.mid("string", 4, 3));
            Assert.Throws<ArgumentOutOfRangeException>(() => strFunction.mid("string", 7));
        }

        [Test]
        public void StartFindsForm1ResourcesAndEveryDriveIcon()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            Assert.IsNotEmpty(resources.GetString("Label1.Text"));
            Assert.IsInstanceOf<Icon>(resources.GetObject("$this.Icon"));

            string output = Path.GetDirectoryName(new Uri(typeof(Form1).Assembly.CodeBase).LocalPath);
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
