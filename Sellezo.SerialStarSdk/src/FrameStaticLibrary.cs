/*
 * Holds a fixed, read-only table from each frame type code to the static method that parses a raw
 * frame of that type, plus whether the frame is outgoing or incoming and a Russian description
 * ending in the hex code. The table is filled once by the static constructor. Packet.ParseAny
 * validates a frame, reads its type byte and calls the Parser stored for it, so a type enum value
 * without an entry here cannot be parsed through that path. Frame classes that share a layout
 * still get their own entry pointing at their own Parse, so the returned object has the class
 * matching the code.
 */
using Sellezo.SerialStarSdk;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;

namespace Sellezo.SerialStarSdk
{
    /// <summary>
    /// One table row. Its setters are internal, so code in this assembly could still change a row
    /// after the table is built; ReadOnlyDictionary only stops rows from being added or replaced.
    /// </summary>
    internal class FrameLibraryItem
    {
        /// <summary>
        /// Russian text naming the frame and its hex code; parsing does not read it, because
        /// ParseAny uses only Parser.
        /// </summary>
        internal string Description { get; set; }

        /// <summary>
        /// Static Parse of the matching frame class; it receives the whole frame from SOF through
        /// the checksum, because each class reads fields at absolute offsets such as the type byte
        /// at index 3.
        /// </summary>
        internal FrameStaticLibrary.ParserDelegate Parser { get; set; }

        /// <summary>
        /// Outgoing for the Tx-named codes 0x01 to 0x17 and Incoming for 0x81 to 0x98 in this
        /// table.
        /// </summary>
        internal FrameStaticLibrary.Direction Direction { get; set; }
    }

    internal static class FrameStaticLibrary
    {
        /// <summary>
        /// Values are the implicit 0 for Incoming and 1 for Outgoing; in the table every Incoming
        /// code has its top bit set and every Outgoing code does not.
        /// </summary>
        internal enum Direction : int
        {
            Incoming,

            Outgoing,
        }


        /// <summary>
        /// Signature every table parser is converted to. Each Parse returns its own frame class,
        /// which converts to this delegate because a class return type may stand in for the
        /// delegate's IPacket return.
        /// </summary>
        internal delegate IPacket ParserDelegate(Byte[] data);


        /// <summary>
        /// Keyed by frame type; the wrapper rejects adds and replacements, so the set of parseable
        /// types is fixed after type initialization. The private setter is used only by the static
        /// constructor.
        /// </summary>
        internal static ReadOnlyDictionary<FrameTypeId, FrameLibraryItem> Items { get; private set; }


        /// <summary>
        /// Runs once, before the first use of Items, and the runtime makes that single run
        /// thread-safe. If it throws, every later access to the class fails with
        /// TypeInitializationException.
        /// </summary>
        static FrameStaticLibrary()
        {
            // Adding a frame type means adding one entry here with its Parse method; a key listed
            // twice makes the Dictionary initializer throw ArgumentException. Entries such as
            // 0x10, 0x88 and 0x90 use the subclass Parse, which reuses the base layout but returns
            // an object carrying the subclass type code. There are 21 entries: 7 Outgoing and 14
            // Incoming.
            Items = new ReadOnlyDictionary<FrameTypeId, FrameLibraryItem>(

                new Dictionary<FrameTypeId, FrameLibraryItem>
                {
                    {
                        FrameTypeId.P0x01_TxData,

                        new FrameLibraryItem
                        {
                            Parser = P0x01.Parse,
                            Direction = FrameStaticLibrary.Direction.Outgoing,
                            Description = "API-фрейм для передачи данных на UART удаленного модема с управлением режимом передачи/подтверждения (0x01)",
                        }
                    },
                    {
                        FrameTypeId.P0x07_TxAt,

                        new FrameLibraryItem
                        {
                            Parser = P0x07.Parse,
                            Direction = FrameStaticLibrary.Direction.Outgoing,
                            Description = "API-фрейм с локальной AT-командой и немедленным применением изменений без сохранения их в энергонезависимой памяти (0x07)",
                        }
                    },
                    {
                        FrameTypeId.P0x08_TxAt,

                        new FrameLibraryItem
                        {
                            Parser = P0x08.Parse,
                            Direction = FrameStaticLibrary.Direction.Outgoing,
                            Description = "API-фрейм с локальной AT-командой и немедленным применением изменений с сохранением их в энергонезависимой памяти (0x08)",
                        }
                    },
                    {
                        FrameTypeId.P0x09_TxAt,

                        new FrameLibraryItem
                        {
                            Parser = P0x09.Parse,
                            Direction = FrameStaticLibrary.Direction.Outgoing,
                            Description = "API-фрейм с локальной AT-командой с помещением измененного значения в очередь (0x09)",
                        }
                    },
                    {
                        FrameTypeId.P0x0F_TxData,

                        new FrameLibraryItem
                        {
                            Parser = P0x0F.Parse,
                            Direction = FrameStaticLibrary.Direction.Outgoing,
                            Description = "API-фрейм для передачи данных на UART удаленного модема без возможности управления режимом передачи/подтверждения (0x0F)",
                        }
                    },
                    {
                        FrameTypeId.P0x10_TxData,

                        new FrameLibraryItem
                        {
                            Parser = P0x10.Parse,
                            Direction = FrameStaticLibrary.Direction.Outgoing,
                            Description = "API-фрейм для передачи данных на UART удаленного модема с управлением режимом передачи/подтверждения (0x10)",
                        }
                    },
                    {
                        FrameTypeId.P0x17_TxAtRem,

                        new FrameLibraryItem
                        {
                            Parser = P0x17.Parse,
                            Direction = FrameStaticLibrary.Direction.Outgoing,
                            Description = "API-фрейм с AT-командой удаленному модему (0x17)",
                        }
                    },
                    {
                        FrameTypeId.P0x81_RxData,

                        new FrameLibraryItem
                        {
                            Parser = P0x81.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм с данными, полученными от удаленного модема и предназначенными для выдачи в UART (0x81)",
                        }
                    },
                    {
                        FrameTypeId.P0x82_RxData,

                        new FrameLibraryItem
                        {
                            Parser = P0x82.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм с данными, полученных от удаленного модема и предназначенными для выдачи в UART (0x82)",
                        }
                    },
                    {
                        FrameTypeId.P0x83_RxIoData,

                        new FrameLibraryItem
                        {
                            Parser = P0x83.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм с данными о текущем состоянии активных линий ввода/вывода на удаленном модеме (0x83)",
                        }
                    },
                    {
                        FrameTypeId.P0x84_RxIoData,

                        new FrameLibraryItem
                        {
                            Parser = P0x84.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм с данными о текущем состоянии активных линий ввода/вывода на удаленном модеме (0x84)",
                        }
                    },
                    {
                        FrameTypeId.P0x87_RxAt,

                        new FrameLibraryItem
                        {
                            Parser = P0x87.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм статуса выполнения локальной AT-команды (0x87)",
                        }
                    },
                    {
                        FrameTypeId.P0x88_RxAt,

                        new FrameLibraryItem
                        {
                            Parser = P0x88.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм статуса выполнения локальной AT-команды (0x88)",
                        }
                    },
                    {
                        FrameTypeId.P0x89_RxAt,

                        new FrameLibraryItem
                        {
                            Parser = P0x89.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм статуса выполнения локальной AT-команды (0x89)",
                        }
                    },
                    {
                        FrameTypeId.P0x8A_Reboot,

                        new FrameLibraryItem
                        {
                            Parser = P0x8A.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм статуса модема (0x8A)",
                        }
                    },
                    {
                        FrameTypeId.P0x8B_AkNear,

                        new FrameLibraryItem
                        {
                            Parser = P0x8B.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм статуса оправки пакета (0x8B)",
                        }
                    },
                    {
                        FrameTypeId.P0x8C_AkFar,

                        new FrameLibraryItem
                        {
                            Parser = P0x8C.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм подтверждения доставки пакета (0x8C)",
                        }
                    },
                    {
                        FrameTypeId.P0x8F_RxData,

                        new FrameLibraryItem
                        {
                            Parser = P0x8F.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм с данными, полученных от удаленного модема и предназначенными для выдачи в UART (0x8F)",
                        }
                    },
                    {
                        FrameTypeId.P0x90_RxData,

                        new FrameLibraryItem
                        {
                            Parser = P0x90.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм с данными, полученных от удаленного модема и предназначенными для выдачи в UART (0x90)",
                        }
                    },
                    {
                        FrameTypeId.P0x97_RxAtRem,

                        new FrameLibraryItem
                        {
                            Parser = P0x97.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм ответа на AT-команду удаленному модему (0x97)",
                        }
                    },
                    {
                        FrameTypeId.P0x98_RxAtRem,

                        new FrameLibraryItem
                        {
                            Parser = P0x98.Parse,
                            Direction = FrameStaticLibrary.Direction.Incoming,
                            Description = "API-фрейм ответа на AT-команду удаленному модему (0x98)",
                        }
                    },
                });
        }
    }
}
