/*
 * Encodes and decodes the Response envelope around a PrizeBoxesResponse payload using the shared
 * envelope layout: Error nested in field 1, IsSuccess as a varint in field 2, Trace as a string in
 * field 3, and the payload nested in field 101. The Write and Read here must agree on those
 * numbers. Each hands the nested Error and payload to their own overloads, with the calls wrapped
 * in StartSubItem and EndSubItem.
 */
using System;
using TorneVik.Common;
using TorneVik.Common.PrizeBoxes;

namespace Pantheon.Client
{
    public partial class Serializers
    {

        #region Write

        /// <summary>
        /// Any subclass is handed to ThrowUnexpectedSubtype before writing. A null Error, Trace or
        /// Data is omitted, while IsSuccess is always emitted.
        /// </summary>
        private static void Write(Response<PrizeBoxesResponse> input, ProtoBuf.ProtoWriter dest)
        {
            if (input.GetType() != typeof(Response<PrizeBoxesResponse>))
            {
                ThrowUnexpectedSubtype(typeof(Response<PrizeBoxesResponse>), input.GetType());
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

            // The payload's length prefix is completed by EndSubItem only after the nested Write
            // returns, so the token from StartSubItem must be passed back unchanged.
            if (input.Data != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, dest);
                var key_0 = ProtoBuf.ProtoWriter.StartSubItem(input.Data, dest);
                Write(input.Data, dest);
                ProtoBuf.ProtoWriter.EndSubItem(key_0, dest);
            }

        }

        #endregion


        #region Read

        /// <summary>
        /// Reads until ReadFieldHeader returns 0. The envelope is created and registered on its
        /// first field, or after the loop for an empty message, so the caller always gets a
        /// non-null instance.
        /// </summary>
        private static Response<PrizeBoxesResponse> Read(Response<PrizeBoxesResponse> input, ProtoBuf.ProtoReader source)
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
                                input = new Response<PrizeBoxesResponse>();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            // The existing Error is passed in so its fields merge into it; a null
                            // result leaves the property as it was.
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
                                input = new Response<PrizeBoxesResponse>();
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
                                input = new Response<PrizeBoxesResponse>();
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
                                input = new Response<PrizeBoxesResponse>();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            // The existing payload is handed to its Read overload, so repeated
                            // field-101 records merge into the same object.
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

                    // Unrecognised fields are skipped, leaving the values already read intact.
                    default:
                        {
                            if (input == null)
                            {
                                input = new Response<PrizeBoxesResponse>();
                                ProtoBuf.ProtoReader.NoteObject(input, source);
                            }

                            source.SkipField();
                            break;
                        }
                }
            }

            if (input == null)
            {
                input = new Response<PrizeBoxesResponse>();
                ProtoBuf.ProtoReader.NoteObject(input, source);
            }

            return input;
        }

        #endregion
    }
}
