/*
 * Decodes one node's information block from a received byte buffer into a struct held by the
 * class. riempidabuffer picks a start offset from byte 6, then reads fixed positions relative to
 * it, combining multi-byte values with the low byte first. The struct, the dati_pronti flag and
 * the time counter are public fields shared with callers; only info is written here.
 */
using System;

namespace B179_TEST
{   
	public class dev_info
    {
        /// <summary>
        /// Field order follows the buffer layout, but the struct is filled by explicit indexing
        /// rather than a memory copy, so reordering fields does not change the decoding.
        /// </summary>
        public struct info_data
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
            public UInt32 error_number;                           //array 32 bit va da 256 a 287
            public UInt32 num_packets;                            //array 32 bit va da 288 a 319
            public UInt32 num_bytes_tot;                          //array 32 bit va da 320 a 351
            public UInt32 tempo_ms;                               //array 32 bit va da 352 a 383
            public byte ip_address0;
            public byte ip_address1;
            public byte ip_address2;
            public byte ip_address3;
            public UInt32 num_bytes_campo;                        //array 32 bit va da 416 a 447
        }
        public info_data info;                                  //il dato del nodo 
        public bool dati_pronti;
        public int time;                                        //serve per la temporizzazione

        /// <summary>
        /// The buffer must hold at least 56 bytes past the offset: 65 bytes when byte 6 is 247, and
        /// 59 otherwise. A shorter buffer throws part way through, leaving the earlier fields of
        /// info already overwritten.
        /// </summary>
        public void riempidabuffer(byte[] buffer)
        {
           int offzperricezione;
           // Byte 6 selects between two header lengths: with 247 the payload starts at index 9,
           // otherwise at index 3.
           if (buffer[6] == 247) offzperricezione = 9;
            else offzperricezione = 3;

            // Two-byte values are little-endian, so bytes 0x34 then 0x12 give 0x34 + 0x12*256 =
            // 0x1234.
            info.name = (UInt16)(buffer[0 + offzperricezione] + (buffer[1 + offzperricezione] * 256));                        //riempio il campo [0]
            info.relays = buffer[2 + offzperricezione];
            info.inputs = buffer[3 + offzperricezione];
            info.family_number = buffer[4 + offzperricezione];
            info.type_number = buffer[5 + offzperricezione];
            info.channel_number = (UInt16)(buffer[6 + offzperricezione] + (buffer[7 + offzperricezione] * 256));
            info.version = (UInt16)(buffer[8 + offzperricezione] + (buffer[9 + offzperricezione] * 256));
            info.loop_0 = buffer[10 + offzperricezione];
            info.loop_1 = buffer[11 + offzperricezione];
            info.source_pkt0 = (UInt16)(buffer[12 + offzperricezione] + (buffer[13 + offzperricezione] * 256));
            info.source_pkt1 = (UInt16)(buffer[14 + offzperricezione] + (buffer[15 + offzperricezione] * 256));
            // Payload bytes 16 to 31 are skipped. The 256u literals make the sum unsigned 32-bit,
            // so even a top byte of 255 fits; bytes 1,0,0,1 give 1 + 16777216 = 16777217.
            info.error_number = buffer[32 + offzperricezione] + (buffer[33 + offzperricezione] * 256u) + (buffer[34 + offzperricezione] * 256u * 256u) + (buffer[35 + offzperricezione] * 256u * 256u * 256u);
            info.num_packets = buffer[36 + offzperricezione] + (buffer[37 + offzperricezione] * 256u) + (buffer[38 + offzperricezione] * 256u * 256u) + (buffer[39 + offzperricezione] * 256u * 256u * 256u);
            info.num_bytes_tot = buffer[40 + offzperricezione] + (buffer[41 + offzperricezione] * 256u) + (buffer[42 + offzperricezione] * 256u * 256u) + (buffer[43 + offzperricezione] * 256u * 256u * 256u);
            info.tempo_ms = buffer[44 + offzperricezione] + (buffer[45 + offzperricezione] * 256u) + (buffer[46 + offzperricezione] * 256u * 256u) + (buffer[47 + offzperricezione] * 256u * 256u * 256u);
            info.ip_address0 = buffer[48 + offzperricezione];
            info.ip_address1 = buffer[49 + offzperricezione];
            info.ip_address2 = buffer[50 + offzperricezione];
            info.ip_address3 = buffer[51 + offzperricezione];
            info.num_bytes_campo = buffer[52 + offzperricezione] + (buffer[53 + offzperricezione] * 256u) + (buffer[54 + offzperricezione] * 256u * 256u) + (buffer[55 + offzperricezione] * 256u * 256u * 256u);
        }
    }
}
