/*
 * Hand-written protobuf-net encoders and decoders for the prize-box messages. Each type gets a
 * Write overload that emits its fields by number and a Read overload that fills an object from a
 * reader. Loot entries nest as length-delimited sub-items inside a prize-box type, a
 * PrizeBoxTypeResponse wraps one nested message in field 1, and each Response envelope carries its
 * payload in field 101, so the overloads call one another between StartSubItem and EndSubItem. The
 * field numbers and wire types used in each Write must match the cases in the matching Read, or
 * values are skipped or misread.
 */
using System;
using System.Collections.Generic;
using TorneVik.Common;
using TorneVik.Common.PrizeBoxes;


namespace Pantheon.Client
{
    public partial class Serializers
    {
        /// <summary>
        /// Encodes one loot entry. Strings are written only when non-null, while Min, Max and
        /// Chance are always written, so a Min of 0 still costs a tag and a one-byte value on the
        /// wire.
        /// </summary>
        private static void Write(PrizeBoxLootDto input, ProtoBuf.ProtoWriter dest)
        {
            // Only the exact type is accepted; a subclass is handed to ThrowUnexpectedSubtype
            // before any byte is written, since the field layout below covers only
            // PrizeBoxLootDto's own members.
            if (input.GetType() != typeof(PrizeBoxLootDto))
            {
                ThrowUnexpectedSubtype(typeof(PrizeBoxLootDto), input.GetType());
            }

            // A null key is simply absent from the stream, and Read then leaves the target's
            // existing CommodityKey untouched.
            if (input.CommodityKey != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(input.CommodityKey, dest);
            }
            // Int32 is written as a plain varint: 5 takes one byte, but any negative value takes
            // the full ten-byte form.
            int value_0 = input.Min;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(value_0, dest);
            int value_1 = input.Max;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(value_1, dest);

            if (input.OverlayPath != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(input.OverlayPath, dest);
            }

            decimal value_3 = input.Chance;
            // BclHelpers encodes a decimal as a small nested message, so this header must use the
            // length-delimited String wire type rather than Variant, and Read must decode it with
            // ReadDecimal.
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            ProtoBuf.BclHelpers.WriteDecimal(value_3, dest);
        }

       

        /// <summary>
        /// Fills input, or a new PrizeBoxLootDto when input is null, until ReadFieldHeader returns
        /// 0 at the end of the current message or sub-item. Every case creates the object first, so
        /// it is registered with NoteObject before any of its values arrive.
        /// </summary>
        private static PrizeBoxLootDto Read(PrizeBoxLootDto input, ProtoBuf.ProtoReader source)
        {
            int field = 0;
            // Fields may arrive in any order and may repeat; a repeated scalar simply overwrites
            // the earlier one, so the last value read wins.
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxLootDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            var value_0 = source.ReadString();
                            // A null string leaves the existing CommodityKey in place, which
                            // matters when merging into an instance passed in by the caller.
                            if (value_0 != null)
                            {
                                input.CommodityKey = value_0;
                            }

                            break;
                        }
                    case 2:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxLootDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            var value_0 = source.ReadInt32();
                            input.Min = value_0;


                            break;
                        }
                    case 3:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxLootDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            var value_1 = source.ReadInt32();
                            input.Max = value_1;


                            break;
                        }
                    case 4:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxLootDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            var value_1 = source.ReadString();
                            if (value_1 != null)
                            {
                                input.OverlayPath = value_1;
                            }

                            break;
                        }

                    case 5:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxLootDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            // The reader must be positioned on a field written by
                            // BclHelpers.WriteDecimal; ReadDecimal consumes the whole nested
                            // message.
                            var value_3 = ProtoBuf.BclHelpers.ReadDecimal(source);
                            input.Chance = value_3;

                            break;
                        }

                    // Unknown field numbers are skipped rather than rejected, so data carrying
                    // extra fields still decodes into the known ones.
                    default:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxLootDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            source.SkipField();
                            break;
                        }
                }
            }

            // Covers an empty message: no field created the object, so one is built and registered
            // here, and Read never returns null.
            if (input == null)
            {
                input = new PrizeBoxLootDto();
                ProtoBuf.ProtoReader.NoteObject(input, source);
            }

            return input;
        }



        /// <summary>
        /// Encodes a prize-box type: six optional string fields and a repeated loot field, written
        /// in field-number order. Each null string is omitted entirely.
        /// </summary>
        private static void Write(PrizeBoxTypeDto input, ProtoBuf.ProtoWriter dest)
        {
            if (input.GetType() != typeof(PrizeBoxTypeDto))
            {
                ThrowUnexpectedSubtype(typeof(PrizeBoxTypeDto), input.GetType());
            }
            if (input.Id != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(input.Id, dest);
            }

            if (input.Name != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(input.Name, dest);
            }
            
            // Each loot entry becomes its own field-3 record wrapped as a sub-item, so three
            // entries produce three consecutive field-3 headers. An empty list writes nothing and
            // reads back the same as a null list.
            if (input.Loot != null)
            {
                var values_0 = input.Loot;
                var enum_0 = values_0.GetEnumerator();
                // The try/finally does what foreach would do, disposing the enumerator even if
                // writing one entry throws.
                try
                {
                    while (enum_0.MoveNext())
                    {
                        var elem_0 = enum_0.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                        // StartSubItem returns a token that EndSubItem needs to complete the
                        // length prefix; the nested Write must run entirely between the two calls.
                        var key_0 = ProtoBuf.ProtoWriter.StartSubItem(elem_0, dest);
                        Write(elem_0, dest);
                        ProtoBuf.ProtoWriter.EndSubItem(key_0, dest);
                    }
                }
                finally
                {
                    enum_0.Dispose();
                }

            }

            if (input.ClosedImage != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(input.ClosedImage, dest);
            }

            if (input.OpenedImage != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(input.OpenedImage, dest);
            }

            if (input.PluralName != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(input.PluralName, dest);
            }

            if (input.Description != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(input.Description, dest);
            }

        }

        /// <summary>
        /// Decodes a prize-box type into input, or into a new instance, using the same lazy
        /// create-and-register step as the loot reader. Strings are assigned only when non-null,
        /// and loot entries are appended rather than replaced.
        /// </summary>
        private static PrizeBoxTypeDto Read(PrizeBoxTypeDto input, ProtoBuf.ProtoReader source)
        {
            int field = 0;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxTypeDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            var value_0 = source.ReadString();
                            if (value_0 != null)
                            {
                                input.Id = value_0;
                            }

                            break;
                        }
                    case 2:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxTypeDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            var value_1 = source.ReadString();
                            if (value_1 != null)
                            {
                                input.Name = value_1;
                            }

                            break;
                        }
                    case 3:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxTypeDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            // Loot is merged rather than replaced. New entries are appended to an
                            // existing list, and a list is created only when the property has
                            // none.
                            var value_2 = input.Loot;
                            var tmp_2 = value_2;
                            if (value_2 == null)
                            {
                                value_2 = new List<PrizeBoxLootDto>();
                            }

                            // Remembers field 3 so that TryReadFieldHeader below keeps consuming
                            // back-to-back loot records in one pass. It leaves any other header
                            // for the outer loop, which returns here if field 3 shows up again
                            // later.
                            var key_2 = source.FieldNumber;
                            do
                            {
                                var elem_2 = value_2;
                                var key_3 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each element is decoded from null, giving a fresh
                                // PrizeBoxLootDto per entry instead of reusing one.
                                var tmp_3 = Read((PrizeBoxLootDto)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(key_3, source);
                                elem_2.Add(tmp_3);
                            } while (source.TryReadFieldHeader(key_2));
                            // Only a list created here needs assigning back. Example: Loot is null
                            // and two loot records arrive, so a new two-item list is set. If Loot
                            // already held one item, the same list now holds three and the
                            // property is not reassigned.
                            tmp_2 = ReferenceEquals(tmp_2, value_2) ? null : value_2;

                            if (tmp_2 != null)
                            {
                                input.Loot = tmp_2;
                            }

                            break;
                        }
                    case 4:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxTypeDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            var value_1 = source.ReadString();
                            if (value_1 != null)
                            {
                                input.ClosedImage = value_1;
                            }

                            break;
                        }
                    case 5:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxTypeDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            var value_1 = source.ReadString();
                            if (value_1 != null)
                            {
                                input.OpenedImage = value_1;
                            }

                            break;
                        }
                    case 6:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxTypeDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            var value_1 = source.ReadString();
                            if (value_1 != null)
                            {
                                input.PluralName = value_1;
                            }

                            break;
                        }
                    case 7:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxTypeDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            var value_1 = source.ReadString();
                            if (value_1 != null)
                            {
                                input.Description = value_1;
                            }

                            break;
                        }


                    default:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxTypeDto();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            source.SkipField();
                            break;
                        }
                }
            }

            if (input == null)
            {
                input = new PrizeBoxTypeDto();
                ProtoBuf.ProtoReader.NoteObject(input, source);
            }

            return input;
        }

        /// <summary>
        /// Encodes the envelope: an optional nested Error in field 1, IsSuccess always in field 2,
        /// an optional Trace string in field 3, and the payload nested in field 101.
        /// </summary>
        private static void Write(Response<PrizeBoxTypeDto> input, ProtoBuf.ProtoWriter dest)
        {
            if (input.GetType() != typeof(Response<PrizeBoxTypeDto>))
            {
                ThrowUnexpectedSubtype(typeof(Response<PrizeBoxTypeDto>), input.GetType());
            }
            // Error is written as a length-delimited sub-message through the overload for its own
            // type.
            if (input.Error != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var key_0 = ProtoBuf.ProtoWriter.StartSubItem(input.Error, dest);
                Write(input.Error, dest);
                ProtoBuf.ProtoWriter.EndSubItem(key_0, dest);
            }

            // The boolean is written even when false, so a false result is carried explicitly
            // rather than left to a default.
            bool value_1 = input.IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(value_1, dest);


            if (input.Trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(input.Trace, dest);
            }

            // The payload goes last, under field 101, kept apart from the envelope's own
            // low-numbered fields.
            if (input.Data != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, dest);
                var key_0 = ProtoBuf.ProtoWriter.StartSubItem(input.Data, dest);
                Write(input.Data, dest);
                ProtoBuf.ProtoWriter.EndSubItem(key_0, dest);
            }

        }

        /// <summary>
        /// Decodes the envelope until the end of the current message. The envelope is created and
        /// registered on the first field, or after the loop when the message is empty, so a
        /// non-null result is always returned.
        /// </summary>
        private static Response<PrizeBoxTypeDto> Read(Response<PrizeBoxTypeDto> input, ProtoBuf.ProtoReader source)
        {
            int field = 0;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (input == null)
                            {
                                input = new Response<PrizeBoxTypeDto>();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            // The current Error is passed to its Read overload, so fields arriving
                            // for it merge into the existing object; the result is assigned only
                            // when non-null.
                            var value_1 = input.Error;
                            var key_1 = ProtoBuf.ProtoReader.StartSubItem(source);
                            var tmp_1 = Read(value_1, source);
                            ProtoBuf.ProtoReader.EndSubItem(key_1, source);

                            if (tmp_1 != null)
                            {
                                input.Error = tmp_1;
                            }

                            break;
                        }
                    case 2:
                        {
                            if (input == null)
                            {
                                input = new Response<PrizeBoxTypeDto>();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            var value_1 = source.ReadBoolean();
                            input.IsSuccess = value_1;

                            break;
                        }
                    case 3:
                        {
                            if (input == null)
                            {
                                input = new Response<PrizeBoxTypeDto>();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            var value_1 = source.ReadString();
                            if (value_1 != null)
                            {
                                input.Trace = value_1;
                            }

                            break;
                        }
                    case 101:
                        {
                            if (input == null)
                            {
                                input = new Response<PrizeBoxTypeDto>();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            // As with Error, the existing payload is passed in, so two field-101
                            // records merge into one PrizeBoxTypeDto instead of the second
                            // replacing the first.
                            var value_1 = input.Data;
                            var key_1 = ProtoBuf.ProtoReader.StartSubItem(source);
                            var tmp_1 = Read(value_1, source);
                            ProtoBuf.ProtoReader.EndSubItem(key_1, source);

                            if (tmp_1 != null)
                            {
                                input.Data = tmp_1;
                            }

                            break;
                        }

                    default:
                        {
                            if (input == null)
                            {
                                input = new Response<PrizeBoxTypeDto>();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            source.SkipField();
                            break;
                        }
                }
            }

            if (input == null)
            {
                input = new Response<PrizeBoxTypeDto>();
                ProtoBuf.ProtoReader.NoteObject(input, source);
            }

            return input;
        }

        /// <summary>
        /// Encodes a response holding a single optional nested message in field 1, omitted when
        /// null.
        /// </summary>
        private static void Write(PrizeBoxTypeResponse input, ProtoBuf.ProtoWriter dest)
        {
            if (input.GetType() != typeof(PrizeBoxTypeResponse))
            {
                ThrowUnexpectedSubtype(typeof(PrizeBoxTypeResponse), input.GetType());
            }

            if (input.PrizeBoxType != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var key_0 = ProtoBuf.ProtoWriter.StartSubItem(input.PrizeBoxType, dest);
                Write(input.PrizeBoxType, dest);
                ProtoBuf.ProtoWriter.EndSubItem(key_0, dest);
            }
        }

        /// <summary>
        /// Decodes the one-field response. Field 1 is read as a sub-item merged into any existing
        /// PrizeBoxType, and every other field is skipped.
        /// </summary>
        private static PrizeBoxTypeResponse Read(PrizeBoxTypeResponse input, ProtoBuf.ProtoReader source)
        {
            int field = 0;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxTypeResponse();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            // Passing the current value lets repeated field-1 records accumulate
                            // into the same object.
                            var value_1 = input.PrizeBoxType;
                            var key_1 = ProtoBuf.ProtoReader.StartSubItem(source);
                            var tmp_1 = Read(value_1, source);
                            ProtoBuf.ProtoReader.EndSubItem(key_1, source);

                            if (tmp_1 != null)
                            {
                                input.PrizeBoxType = tmp_1;
                            }

                            break;
                        }

                    default:
                        {
                            if (input == null)
                            {
                                input = new PrizeBoxTypeResponse();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            source.SkipField();
                            break;
                        }
                }
            }

            if (input == null)
            {
                input = new PrizeBoxTypeResponse();
                ProtoBuf.ProtoReader.NoteObject(input, source);
            }

            return input;
        }

        /// <summary>
        /// Same envelope layout as the PrizeBoxTypeDto response (fields 1, 2, 3 and 101), here with
        /// a PrizeBoxTypeResponse as the nested payload.
        /// </summary>
        private static void Write(Response<PrizeBoxTypeResponse> input, ProtoBuf.ProtoWriter dest)
        {
            if (input.GetType() != typeof(Response<PrizeBoxTypeResponse>))
            {
                ThrowUnexpectedSubtype(typeof(Response<PrizeBoxTypeResponse>), input.GetType());
            }
            if (input.Error != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var key_0 = ProtoBuf.ProtoWriter.StartSubItem(input.Error, dest);
                Write(input.Error, dest);
                ProtoBuf.ProtoWriter.EndSubItem(key_0, dest);
            }

            bool value_1 = input.IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(value_1, dest);


            if (input.Trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(input.Trace, dest);
            }

            if (input.Data != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, dest);
                var key_0 = ProtoBuf.ProtoWriter.StartSubItem(input.Data, dest);
                Write(input.Data, dest);
                ProtoBuf.ProtoWriter.EndSubItem(key_0, dest);
            }
        }
    }
}
