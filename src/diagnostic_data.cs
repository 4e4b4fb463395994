/*
 * Holds the fields of one 16-byte node record, laid out like the first fields of diag_data, as a
 * class with no decoding of its own.
 */
using System;

namespace B179_TEST
{    
	public class diagnostic_data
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
    }
}
