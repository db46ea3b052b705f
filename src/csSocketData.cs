using System;
using System.Runtime.InteropServices;

/// <summary>
/// Asks the server to warp the player to the time lab; the request carries no field.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct sP_CL2FE_REQ_PC_TIME_TO_GO_WARP
{
}

/// <summary>
/// One packet: its type and the bytes of its body.
/// </summary>
public class csSocketData
{
        public byte[] aBuffer;
        private uint iPacketType;

        public void InitPacket(int iSize, int iType)
        {
            aBuffer = new byte[iSize];
            iPacketType = (uint)iType;
        }

        /// <summary>
        /// Copies the struct's bytes into the buffer at iOffset.
        /// </summary>
        public void SetStruct(object data, int iOffset)
        {
            int iSize = Marshal.SizeOf(data);
            IntPtr pData = Marshal.AllocHGlobal(iSize);
            try
            {
                Marshal.StructureToPtr(data, pData, false);
                Marshal.Copy(pData, aBuffer, iOffset, iSize);
            }
            finally
            {
                Marshal.FreeHGlobal(pData);
            }
        }

        public uint GetPacketType()
        {
            return iPacketType;
        }
}
