using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace SolneZo.src
{
	class Dump
	{
        public enum DumpType
        {
            Minimal = 0,
            MinimalWithFullCLRHeap = 1,
            FullMemory = 2,
            FullMemoryExcludingSafeRegions = 3
        }
		[DllImport("dbghelp.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
		static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeHandle hFile, uint dumpType, IntPtr expParam, IntPtr userStreamParam, IntPtr callbackParam);

		public static bool GeneateDump(int pid, DumpType dumpType, string dumpFilePath)
		{
			//获取目标程序的进程Id、进程句柄

			IntPtr ptrProcessHandle = IntPtr.Zero;
			uint processId = 0;
            try
            {
                using Process process = Process.GetProcessById(pid);
                processId = (uint)process.Id;
                ptrProcessHandle = process.Handle;

                //打开Dump文件，以便写入
                using (var dumpFile = new FileStream(dumpFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Write))
                {
                    //执行Dump
                    return MiniDumpWriteDump(ptrProcessHandle, processId,
                        dumpFile.SafeFileHandle, (uint)dumpType, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                }
            }
            catch (Exception e)
            {
				return false;
            }
        }

    }
}
