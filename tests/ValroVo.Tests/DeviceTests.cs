// The printer and USB device jobs: LX900's frames as the printer stand-in applies them, the
// print head reads (spooler and direct USB) and the driver installer's start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;
using static ValroVo.Tests.Harness;

namespace ValroVo.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a fresh spooler
        /// folder.
        /// </summary>
        public DeviceTests() { NewSpooler(); }

        [Fact]
        public void RefreshDecodesTheStatusBlock()
        {
            string printer = AddPrinter("Label1");
            SetStatus(printer, 48, 0x02);
            SetStatus(printer, 90, 0x01);
            SetStatus(printer, 119, 0x01);
            SetStatus(printer, 122, 0x05);
            LX900 lx = new LX900(printer, Trace);
            Assert.True(lx.Refresh(0, 0));
            Assert.Equal("FW 1.00         ", lx.fwVersion);
            Assert.Equal(120u, lx.numPrints);
            Assert.Equal(300000u, lx.cyanSpits);
            Assert.Equal(200000u, lx.yellowSpits);
            Assert.Equal(5, lx.yellowID);
            Assert.Equal(PaperFlag.AtPresent, lx.paperFlag);
            Assert.Equal(SensorMode.reflective, lx.TOFSensorMode);
            Assert.True(lx.alignNeeded && lx.paperIn);
            Assert.Equal("0001", lx.usbSerialNumber);

            // Without the status file a new LX900's Refresh returns false.
            File.Delete(Path.Combine(Root, printer, "status"));   // a printer that does not answer
            Assert.False(new LX900(printer, Trace).Refresh(0, 0));
        }

        [Fact]
        public void SettingsFramesAreAppliedAndReadBack()
        {
            string printer = AddPrinter("Label1");
            LX900 lx = new LX900(printer, Trace);
            Assert.True(lx.SetSensorMode(SensorMode.continuous));
            Assert.True(lx.SetPresent(PresentMode.CutEvery));
            // The negative offset must come back as -5, so its sign survives the round trip.
            Assert.True(lx.SetOffset(OffsetType.TOF, -5));
            Assert.True(lx.SetOffset(OffsetType.RFID, 300));
            Assert.True(lx.SetMaintenanceMultiplierK(5));
            Assert.True(lx.Refresh(0, 0));
            Assert.Equal(SensorMode.continuous, lx.TOFSensorMode);
            Assert.Equal(PresentMode.CutEvery, lx.presentModeEnum);
            Assert.Equal(-5, lx.TOFOffset);
            Assert.Equal(300, lx.RFIDAntennaOffset);
            Assert.Equal(0, lx.HORZOffset);          // the template's 0x8000 changes nothing
            Assert.Equal(5, (int)lx.maintenanceMultiplierK);
            // The received frames are searched as hex text, so this checks one sent frame by its
            // exact bytes.
            Assert.Contains("1B 2A 6D 06 81", Received(printer));

            // The present mode decides where FeedPaper leaves the paper; && stops at the first
            // failing step, so each assertion covers all three calls.
            Assert.True(lx.SetPresent(PresentMode.NoPresent) && lx.FeedPaper() && lx.Refresh(0, 0));
            Assert.Equal(PaperFlag.AtTOF, lx.paperFlag);
            Assert.True(lx.SetPresent(PresentMode.PresentNoActivity) && lx.FeedPaper() && lx.Refresh(0, 0));
            Assert.Equal(PaperFlag.AtPresent, lx.paperFlag);
            Assert.True(lx.MoveToRFIDRead() && lx.Refresh(0, 0));
            Assert.Equal(PaperFlag.AtRFID, lx.paperFlag);
            // After SetStatus writes 'B' at 46, ResetPrinter and Refresh must give 'I' and no
            // error.
            SetStatus(printer, 46, (byte)'B', 3);
            Assert.True(lx.ResetPrinter() && lx.Refresh(0, 0));
            Assert.Equal('I', lx.systemStatus);
            Assert.Equal(0, (int)lx.systemError);
        }

        /// <summary>
        /// All bytes not written stay zero, so cyan's 25% is the largest share set here, which
        /// gives the 75 checked below.
        /// </summary>
        private static byte[] PrintHead()
        {
            byte[] head = new byte[270];
            BitConverter.GetBytes(86400u).CopyTo(head, 124);           // installed one day after 1970
            BitConverter.GetBytes(0xFFUL).CopyTo(head, 92);            // black 8 of 64 bits: 12.5%
            BitConverter.GetBytes(0xFFFFUL).CopyTo(head, 100);         // cyan 16 of 64: 25%
            BitConverter.GetBytes(0xFUL).CopyTo(head, 116);            // yellow 4 of 64: 6.25%
            return head;
        }

        [Fact]
        public void PrintHeadLifeThroughTheSpooler()
        {
            string printer = AddPrinter("Label1");
            File.WriteAllBytes(Path.Combine(Root, printer, "printhead"), PrintHead());
            LX900 lx = new LX900(printer, Trace);
            Assert.True(lx.GetPrintHeadAccumulatedData(0));
            // Compared to six decimal places.
            Assert.Equal(75, lx.printHeadLifePercent, 6);              // 100 minus the worst colour
            // 86400 seconds after the 1970 epoch is 2 January 1970 UTC, and Convert.ToString
            // formats it in the current culture as the class is expected to.
            Assert.Equal(Convert.ToString(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc)), lx.installDate);
        }

        [Fact]
        public void PrintHeadDirectFromTheUsbPrinter()
        {
            string printer = AddPrinter("Label1");
            File.WriteAllBytes(Path.Combine(Root, printer, "printhead"), PrintHead());
            // Each line is vendor, product and serial; only the first matches 0f25, hence the
            // single device.
            File.WriteAllText(Path.Combine(Root, "usb"), "0f25 0022 0001\n04b8 0005 9999\n");
            List<string> devices = PrintHeadCommunication.getConnectedDevices("0f25");
            Assert.Single(devices);
            Assert.Equal("0f25", PrintHeadCommunication.parseVid(devices[0]));
            Assert.Equal("0022", PrintHeadCommunication.parsePid(devices[0]));
            Assert.Equal("0001", PrintHeadCommunication.parseDeviceSerial(devices[0]));
            // Indexes 2 to 4 are taken inclusive, giving 3, 4 and 5.
            Assert.Equal(new byte[] { 3, 4, 5 }, PrintHeadCommunication.getSectionOfByteArray(new byte[] { 1, 2, 3, 4, 5, 6 }, 2, 4));
            Assert.Throws<ArgumentException>(() => PrintHeadCommunication.parseVid("usb#no-ids"));

            using (Microsoft.Win32.SafeHandles.SafeFileHandle handle = PrintHeadCommunication.createDeviceHandle(devices[0]))
                Assert.False(handle.IsInvalid);                        // the two clear commands were answered

            // Settings.Default is shared by all tests, so the finally puts the spooler path back
            // for the others.
            ValroVo.Properties.Settings.Default["PrintHeadStatusLangmon"] = false;
            try
            {
                // Mono's FileStream refuses the device's handle, so the direct read ends there.
                Assert.False(new LX900(printer, Trace) { usbSerialNumber = "0001" }.GetPrintHeadAccumulatedData(0));
            }
            finally { ValroVo.Properties.Settings.Default["PrintHeadStatusLangmon"] = true; }
        }

        /// <summary>
        /// Main is static and not public, so it is found by reflection in the assembly holding
        /// TorlafenPlugin; the argument array is passed as the one element of the parameter array.
        /// </summary>
        private static int Install(params string[] args)
        {
            Type program = typeof(WinDriverInstaller.TorlafenPlugin).Assembly.GetType("WinDriverInstaller.Program");
            return (int)program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
        }

        [Fact]
        public void InstallerStagesTheDriverAndUpdatesAPresentDevice()
        {
            string log = Path.Combine(Path.GetTempPath(), "WinDriverInstaller.log");
            string driver = Path.Combine(Root, "package");
            Directory.CreateDirectory(driver);
            File.WriteAllText(Path.Combine(driver, "label900.inf"), "[Version]\n");
            File.WriteAllText(Path.Combine(Root, "usb"), "0f25 0022 0001\n");
            // The log is deleted so its contents come from these runs only.
            File.Delete(log);

            // The device 0f25/0022 is listed in the usb file, so the INF is staged as oem0.inf and
            // bound to it.
            Assert.Equal(0, Install(driver, "label900.inf", "0f25", "0022"));
            Assert.True(File.Exists(Path.Combine(Root, "driverstore", "oem0.inf")));
            Assert.Contains("USB\\VID_0f25&PID_0022 " + driver + "/label900.inf", File.ReadAllText(Path.Combine(Root, "driverstore", "bound")));
            Assert.Contains("UpdateDriverForPlugAndPlayDevicesA OK", File.ReadAllText(log));

            // Removing the binding file lets its absence after the next run show no binding was
            // made.
            File.Delete(Path.Combine(Root, "driverstore", "bound"));
            // A second staged INF gets the next number, oem1.inf.
            Assert.Equal(0, Install(driver, "label900.inf", "0f25", "0027"));   // absent: staged only
            Assert.True(File.Exists(Path.Combine(Root, "driverstore", "oem1.inf")));
            Assert.False(File.Exists(Path.Combine(Root, "driverstore", "bound")));

            // A missing package folder returns 1 and logs the failure.
            Assert.Equal(1, Install(Path.Combine(Root, "missing"), "label900.inf", "0f25", "0022"));
            Assert.Contains("Install failed", File.ReadAllText(log));

            Assert.Equal(1, Install(driver, "other.inf", "0f25", "0027"));      // no such INF in the package
            Assert.Contains("other.inf to the driver store gave error", File.ReadAllText(log));
        }
    }
}
