/*
 * Decodes a table of 1024 node records plus a 1024-byte presence table from one received buffer.
 * The constructor allocates both arrays once, and each riempidabuffer call overwrites them in
 * place, so callers holding diag or presenze see the new values.
 */
using System;

namespace B179_TEST
{    
	public class diag_all
    {
        public struct diag_data
        {
            public UInt16 name;                                 //array 16 bit va da 0 a 15
            public byte relays;
            public byte inputs;
            public byte family_number;
            public byte type_number;
            public UInt16 channel_number;
            public UInt16 version;
            public byte loop_0;
            public byte loop_1;
            public UInt16 source_pkt0;
            public UInt16 source_pkt1;
            public Boolean source_sfp0;
            public Boolean source_sfp1;
        }
        public diag_data[] diag;
        public byte[] presenze;

        public diag_all()
        {
            // The elements are structs, so diag[i].name assigns straight into the array slot
            // rather than into a copy.
            diag= new diag_data[1024];
            presenze = new byte[1024];
        }
        public void riempidabuffer(byte[] buffer)
        {

            // Record i occupies bytes i*16 to i*16+15, in the same layout as the node info block
            // but with no header offset; for example, record 2 starts at byte 32.
            for (int i = 0; i < 1024; i++)
            {
                diag[i].name = (UInt16)(buffer[(i * 16) + 0] + (buffer[(i * 16) + 1] * 256));                        //riempio il campo [0]
                diag[i].relays = buffer[(i * 16) + 2];
                diag[i].inputs = buffer[(i * 16) + 3];
                diag[i].family_number = buffer[(i * 16) + 4];
                diag[i].type_number = buffer[(i * 16) + 5];
                diag[i].channel_number = (UInt16)(buffer[(i * 16) + 6] + (buffer[(i * 16) + 7] * 256));
                diag[i].version = (UInt16)(buffer[(i * 16) + 8] + (buffer[(i * 16) + 9] * 256));
                diag[i].loop_0 = buffer[(i * 16) + 10];
                diag[i].loop_1 = buffer[(i * 16) + 11];
                diag[i].source_pkt0 = (UInt16)(buffer[(i * 16) + 12] + (buffer[(i * 16) + 13] * 256));
                diag[i].source_pkt1 = (UInt16)(buffer[(i * 16) + 14] + (buffer[(i * 16) + 15] * 256));
            }
             // The presence bytes follow the 16384 record bytes, so the buffer needs at least
             // 17408 bytes.
             for (int i = 0; i < 1024; i++) presenze[i] = buffer[i+(1024*16)];
        }

    }
}
