/*
 * Defines paired protobuf-net Write and Read routines, as static overloads on the Serializers type
 * model, for user-profile messages: a Response wrapping a UserGetResponse, a V3 user record with
 * an inventory list, user pictures with their Response wrapper and update event, and a user-update
 * request. Each Write checks that the object's runtime type is exact, then emits its fields in
 * ascending field-number order, leaving out null strings, null nested objects and empty nullables.
 * Each Read loops over field headers until the reader reports the end of the current message. It
 * merges values into the object passed in, or into one it creates lazily on the first field, and
 * skips field numbers it does not know. Nested messages are framed by StartSubItem and EndSubItem
 * around a call to the matching overload, so every Write and Read pair must agree on field numbers
 * and wire types.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using TorneVik.Client.Purchasing;
using TorneVik.Client.Services;
using TorneVik.Common;
namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Merges a Response envelope carrying a UserGetResponse from the current message: field 1
        /// is Error, 2 is IsSuccess, 3 is Trace and 101 is Data. An instance passed in is updated
        /// in place. When null is passed, an instance is created on the first header, or after the
        /// loop if the message is empty, so the result is never null.
        /// </summary>
        private static Response<UserGetResponse> Read(Response<UserGetResponse> value, ProtoReader source)
        {
            int fieldNumber;
            // ReadFieldHeader returns zero at the end of the current message or sub-item, which
            // ends the loop; in a nested call it stops at the bound set by the caller's
            // StartSubItem, not at the end of the stream.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        {
                            // Every case repeats this lazy creation so the object exists before
                            // any field is stored, and NoteObject registers the new instance with
                            // the reader as soon as it is made, before any nested read can run.
                            if (value == null)
                            {
                                value = new Response<UserGetResponse>();
                                ProtoReader.NoteObject(value, source);
                            }
                            // Unknown field numbers are skipped according to their wire type, so
                            // extra fields in the payload are ignored instead of failing the read.
                            source.SkipField();
                            break;
                        }

                    case 1:
                        {
                            if (value == null)
                            {
                                value = new Response<UserGetResponse>();
                                ProtoReader.NoteObject(value, source);
                            }
                            // The current Error is passed down so a repeated field 1 merges into
                            // the same object; only a non-null result replaces the stored Error.
                            Error error = value.Error;
                            // StartSubItem reads the nested message's length prefix and limits the
                            // recursive Read to that many bytes; EndSubItem must then get the same
                            // token to restore the outer limit, or the outer loop would read past
                            // the nested message or stop inside it.
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            Error readError = Read(error, source);
                            ProtoReader.EndSubItem(token, source);
                            if (readError != null)
                            {
                                value.Error = readError;
                            }
                            break;
                        }

                    case 2:
                        {
                            if (value == null)
                            {
                                value = new Response<UserGetResponse>();
                                ProtoReader.NoteObject(value, source);
                            }
                            // A varint field; if field 2 appears more than once, the last value
                            // read wins.
                            bool isSuccess = source.ReadBoolean();
                            value.IsSuccess = isSuccess;
                            break;
                        }

                    case 3:
                        {
                            if (value == null)
                            {
                                value = new Response<UserGetResponse>();
                                ProtoReader.NoteObject(value, source);
                            }
                            // As with every string field in these readers, only a non-null result
                            // overwrites the current value.
                            string text = source.ReadString();
                            if (text != null)
                            {
                                value.Trace = text;
                            }
                            break;
                        }

                    case 101:
                        {
                            if (value == null)
                            {
                                value = new Response<UserGetResponse>();
                                ProtoReader.NoteObject(value, source);
                            }
                            // Data sits at field 101 rather than 4, the same layout the
                            // Response<UserPicture> writer uses, and is merged into any Data
                            // already present in the same way as Error.
                            UserGetResponse userGetResponse = value.Data;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            UserGetResponse userGetResponse2 = Read(userGetResponse, source);
                            ProtoReader.EndSubItem(token, source);
                            if (userGetResponse2 != null)
                            {
                                value.Data = userGetResponse2;
                            }
                            break;
                        }
                }
            }

            // This is reached only when the message held no fields at all, so an empty payload
            // still yields a default instance rather than null.
            if (value == null)
            {
                value = new Response<UserGetResponse>();
                ProtoReader.NoteObject(value, source);
            }

            return value;
        }

        /// <summary>
        /// Writes a V3UserGetResponse as fields 1 to 12. The value-type members, UserId and the
        /// three flags, are emitted even when they are zero or false, while strings, FacebookUid
        /// and Inventory are written only when present.
        /// </summary>
        private static void Write(V3UserGetResponse obj, ProtoWriter dest)
        {
            // Only the exact type is accepted. ThrowUnexpectedSubtype rejects a subclass instance,
            // because this routine writes only the fields it lists and would silently drop any
            // extra fields a subclass adds.
            if (obj.GetType() != typeof(V3UserGetResponse))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(V3UserGetResponse), obj.GetType());
            }
            int userId = obj.UserId;
            // Field 1 is written unconditionally: a UserId of 0 still costs two bytes, one for the
            // key (1*8+0 = 8) and one for the value.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(userId, dest);
            string name = obj.Name;
            // A null string produces no field, so a reader merging into an existing object keeps
            // its old value; an empty string is still written as a zero-length field.
            if (name != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(name, dest);
            }
            string displayName = obj.DisplayName;
            if (displayName != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(displayName, dest);
            }
            string email = obj.Email;
            if (email != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(email, dest);
            }
            string pictureUrlSmall = obj.PictureUrlSmall;
            if (pictureUrlSmall != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(pictureUrlSmall, dest);
            }
            string pictureUrlMedium = obj.PictureUrlMedium;
            if (pictureUrlMedium != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                ProtoWriter.WriteString(pictureUrlMedium, dest);
            }
            string pictureUrlLarge = obj.PictureUrlLarge;
            if (pictureUrlLarge != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                ProtoWriter.WriteString(pictureUrlLarge, dest);
            }
            long? facebookUid = obj.FacebookUid;
            // FacebookUid is nullable, and field 8 is left out entirely when it has no value; a
            // reader starting from a fresh object therefore keeps it unset instead of receiving 0.
            if (facebookUid.HasValue)
            {
                long value = facebookUid.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
                // WriteInt64 encodes a plain varint: a positive id takes up to nine bytes and a
                // negative one always takes ten.
                ProtoWriter.WriteInt64(value, dest);
            }
            bool facebookTimelineEnabled = obj.FacebookTimelineEnabled;
            // Booleans are written even when false, as a one-byte key followed by a one-byte 0 or
            // 1.
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(facebookTimelineEnabled, dest);
            bool isGuest = obj.IsGuest;
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isGuest, dest);
            bool isNameAutoGenerated = obj.IsNameAutoGenerated;
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isNameAutoGenerated, dest);
            System.Collections.Generic.IList<InventoryInfo> inventory = obj.Inventory;
            // A null Inventory ends the write here. Because field 12 is the last field, returning
            // early skips nothing else. An empty list writes no field-12 entries at all, which a
            // reader cannot tell apart from null.
            if (inventory == null)
            {
                return;
            }

            System.Collections.Generic.IList<InventoryInfo> inventoryItems = inventory;
            // Each item becomes its own length-delimited field-12 entry in unpacked form. Three
            // items produce three headers, each followed by that item's length and bytes.
            foreach (InventoryInfo item in inventoryItems)
            {
                ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
                // StartSubItem reserves room for the item's length prefix, and EndSubItem fills it
                // in after Write(InventoryInfo) has emitted the item's fields, so the two calls
                // must be balanced around that write.
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads a V3UserGetResponse written by the overload above, merging fields 1 to 12 into
        /// obj. Fields that are absent keep their prior values, and a repeated field 12 extends the
        /// inventory instead of replacing it.
        /// </summary>
        private static V3UserGetResponse Read(V3UserGetResponse obj, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            source.SkipField();
                            break;
                        }

                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            // Field 1 is a varint; it is stored whatever its value, including 0.
                            int userId = source.ReadInt32();
                            obj.UserId = userId;
                            break;
                        }

                    case 2:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.Name = text;
                            }
                            break;
                        }

                    case 3:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.DisplayName = text;
                            }
                            break;
                        }

                    case 4:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.Email = text;
                            }
                            break;
                        }

                    case 5:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.PictureUrlSmall = text;
                            }
                            break;
                        }

                    case 6:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.PictureUrlMedium = text;
                            }
                            break;
                        }

                    case 7:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.PictureUrlLarge = text;
                            }
                            break;
                        }

                    case 8:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            // Any occurrence of field 8 sets FacebookUid, so after a read it has a
                            // value even when that value is 0.
                            long facebookUid = source.ReadInt64();
                            obj.FacebookUid = facebookUid;
                            break;
                        }

                    case 9:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            // The three flags, fields 9 to 11, follow the same pattern, and a
                            // later occurrence of a field overwrites an earlier one.
                            bool facebookTimelineEnabled = source.ReadBoolean();
                            obj.FacebookTimelineEnabled = facebookTimelineEnabled;
                            break;
                        }

                    case 10:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            bool isGuest = source.ReadBoolean();
                            obj.IsGuest = isGuest;
                            break;
                        }

                    case 11:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            bool isNameAutoGenerated = source.ReadBoolean();
                            obj.IsNameAutoGenerated = isNameAutoGenerated;
                            break;
                        }

                    case 12:
                        {
                            if (obj == null)
                            {
                                obj = new V3UserGetResponse();
                                ProtoReader.NoteObject(obj, source);
                            }
                            // An existing Inventory list is extended, not replaced. newList keeps
                            // the original reference so the code can tell afterwards whether a new
                            // list had to be created.
                            System.Collections.Generic.IList<InventoryInfo> list = obj.Inventory;
                            System.Collections.Generic.IList<InventoryInfo> newList = list;
                            if (list == null)
                            {
                                list = new System.Collections.Generic.List<InventoryInfo>();
                            }
                            // The current field number is saved so the loop below can consume a
                            // run of consecutive field-12 entries in one pass.
                            fieldNumber = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.IList<InventoryInfo> target = list;
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                // Each item is read into a fresh InventoryInfo because null is
                                // passed in, so consecutive items are never merged into one
                                // another.
                                InventoryInfo item = Read((InventoryInfo)null, source);
                                ProtoReader.EndSubItem(token, source);
                                target.Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));

                            // Example: with Inventory null, the first run creates a list, and
                            // newList (still null) differs from it, so the new list is assigned.
                            // If field 12 appears again after some other field, list is now
                            // obj.Inventory and equal to newList, so newList becomes null and the
                            // items were appended in place without reassigning.
                            newList = (newList != list) ? list : null;
                            if (newList != null)
                            {
                                obj.Inventory = newList;
                            }

                            break;
                        }
                }
            }

            // This covers a message with no fields at all, so the caller never receives null.
            if (obj == null)
            {
                obj = new V3UserGetResponse();
                ProtoReader.NoteObject(obj, source);
            }

            return obj;
        }

        /// <summary>
        /// Writes a UserPicture as five optional strings, fields 1 to 5 from Small to XXLarge. Null
        /// entries are left out, so an all-null picture writes zero bytes and an enclosing field
        /// carries a length of 0.
        /// </summary>
        private static void Write(UserPicture obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(UserPicture))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(UserPicture), obj.GetType());
            }
            string small = obj.Small;
            if (small != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(small, dest);
            }
            string medium = obj.Medium;
            if (medium != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(medium, dest);
            }
            string large = obj.Large;
            if (large != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(large, dest);
            }
            string xLarge = obj.XLarge;
            if (xLarge != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(xLarge, dest);
            }
            string xXLarge = obj.XXLarge;
            if (xXLarge != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(xXLarge, dest);
            }
        }

        /// <summary>
        /// Merges the five picture strings into obj. Sizes missing from the message keep whatever
        /// obj already held, which matters when the Response and event readers pass in their
        /// existing Data or Pictures.
        /// </summary>
        private static UserPicture Read(UserPicture obj, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new UserPicture();
                                ProtoReader.NoteObject(obj, source);
                            }
                            source.SkipField();
                            break;
                        }

                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new UserPicture();
                                ProtoReader.NoteObject(obj, source);
                            }
                            // ReadString reads the length prefix and then that many UTF-8 bytes; a
                            // zero-length field gives an empty string, which is stored like any
                            // other value.
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.Small = text;
                            }
                            break;
                        }

                    case 2:
                        {
                            if (obj == null)
                            {
                                obj = new UserPicture();
                                ProtoReader.NoteObject(obj, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.Medium = text;
                            }
                            break;
                        }

                    case 3:
                        {
                            if (obj == null)
                            {
                                obj = new UserPicture();
                                ProtoReader.NoteObject(obj, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.Large = text;
                            }
                            break;
                        }

                    case 4:
                        {
                            if (obj == null)
                            {
                                obj = new UserPicture();
                                ProtoReader.NoteObject(obj, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.XLarge = text;
                            }
                            break;
                        }

                    case 5:
                        {
                            if (obj == null)
                            {
                                obj = new UserPicture();
                                ProtoReader.NoteObject(obj, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.XXLarge = text;
                            }
                            break;
                        }
                }
            }

            if (obj == null)
            {
                obj = new UserPicture();
                ProtoReader.NoteObject(obj, source);
            }

            return obj;
        }

        /// <summary>
        /// Writes the Response envelope around a UserPicture. Error goes out as nested field 1,
        /// IsSuccess as field 2 even when false, Trace as field 3 and Data as nested field 101;
        /// Error, Trace and Data are written only when non-null.
        /// </summary>
        private static void Write(Response<UserPicture> obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Response<UserPicture>))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Response<UserPicture>), obj.GetType());
            }
            Error value = obj.Error;
            // One token variable serves both nested writes. Each StartSubItem and EndSubItem pair
            // finishes before the next one begins, so each EndSubItem closes the item its own
            // StartSubItem opened.
            SubItemToken token;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                token = ProtoWriter.StartSubItem(value, dest);
                Write(value, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            bool isSuccess = obj.IsSuccess;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isSuccess, dest);
            string trace = obj.Trace;
            if (trace != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(trace, dest);
            }
            UserPicture data = obj.Data;
            if (data != null)
            {
                // Field 101 with wire type 2 encodes as the key 101*8+2 = 810. As a varint that
                // key takes two bytes, where the key of any field up to 15 takes one.
                ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
                token = ProtoWriter.StartSubItem(data, dest);
                Write(data, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads the layout the writer above produces, with the same merging rules as the
        /// UserGetResponse envelope: Error and Data are each merged into their current object
        /// through the matching nested reader.
        /// </summary>
        private static Response<UserPicture> Read(Response<UserPicture> value, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        {
                            if (value == null)
                            {
                                value = new Response<UserPicture>();
                                ProtoReader.NoteObject(value, source);
                            }
                            source.SkipField();
                            break;
                        }

                    case 1:
                        {
                            if (value == null)
                            {
                                value = new Response<UserPicture>();
                                ProtoReader.NoteObject(value, source);
                            }
                            // Passing in the current Error means a second field 1 updates the same
                            // object instead of discarding what the first one set.
                            Error error = value.Error;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            Error readError = Read(error, source);
                            ProtoReader.EndSubItem(token, source);
                            if (readError != null)
                            {
                                value.Error = readError;
                            }
                            break;
                        }

                    case 2:
                        {
                            if (value == null)
                            {
                                value = new Response<UserPicture>();
                                ProtoReader.NoteObject(value, source);
                            }
                            bool isSuccess = source.ReadBoolean();
                            value.IsSuccess = isSuccess;
                            break;
                        }

                    case 3:
                        {
                            if (value == null)
                            {
                                value = new Response<UserPicture>();
                                ProtoReader.NoteObject(value, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                value.Trace = text;
                            }
                            break;
                        }

                    case 101:
                        {
                            if (value == null)
                            {
                                value = new Response<UserPicture>();
                                ProtoReader.NoteObject(value, source);
                            }
                            UserPicture userPicture = value.Data;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // The UserPicture reader fills in only the sizes present in the nested
                            // bytes, so earlier sizes in Data survive a partial update.
                            UserPicture userPicture2 = Read(userPicture, source);
                            ProtoReader.EndSubItem(token, source);
                            if (userPicture2 != null)
                            {
                                value.Data = userPicture2;
                            }
                            break;
                        }
                }
            }

            // Reached only for an empty message, so a blank envelope is returned with IsSuccess
            // left at its default.
            if (value == null)
            {
                value = new Response<UserPicture>();
                ProtoReader.NoteObject(value, source);
            }

            return value;
        }

        /// <summary>
        /// The event carries only a UserPicture as nested field 1, so a null Pictures produces an
        /// empty message.
        /// </summary>
        private static void Write(UserPictureUpdatedEvent obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(UserPictureUpdatedEvent))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(UserPictureUpdatedEvent), obj.GetType());
            }
            UserPicture pictures = obj.Pictures;
            if (pictures != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(pictures, dest);
                Write(pictures, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads field 1 through the UserPicture reader and merges it into any Pictures already
        /// present. An empty message yields an event created by its parameterless constructor.
        /// </summary>
        private static UserPictureUpdatedEvent Read(UserPictureUpdatedEvent obj, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new UserPictureUpdatedEvent();
                                ProtoReader.NoteObject(obj, source);
                            }
                            source.SkipField();
                            break;
                        }

                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new UserPictureUpdatedEvent();
                                ProtoReader.NoteObject(obj, source);
                            }
                            // Pictures is passed down so a repeated field 1 updates the same
                            // object, and only a non-null result is stored back.
                            UserPicture pictures = obj.Pictures;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            UserPicture userPicture = Read(pictures, source);
                            ProtoReader.EndSubItem(token, source);
                            if (userPicture != null)
                            {
                                obj.Pictures = userPicture;
                            }
                            break;
                        }
                }
            }

            if (obj == null)
            {
                obj = new UserPictureUpdatedEvent();
                ProtoReader.NoteObject(obj, source);
            }

            return obj;
        }

        /// <summary>
        /// Writes an update request in which only UserId, field 1, is written unconditionally.
        /// Every other field is written only when set: strings when non-null, and the nullable
        /// flags and OnboardingStep when HasValue. A member left null therefore adds no bytes to
        /// the message.
        /// </summary>
        private static void Write(UserUpdateRequest obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(UserUpdateRequest))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(UserUpdateRequest), obj.GetType());
            }
            int userId = obj.UserId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(userId, dest);
            string name = obj.Name;
            if (name != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(name, dest);
            }
            string displayName = obj.DisplayName;
            if (displayName != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(displayName, dest);
            }
            string password = obj.Password;
            if (password != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(password, dest);
            }
            string email = obj.Email;
            if (email != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(email, dest);
            }
            string facebookAccessToken = obj.FacebookAccessToken;
            if (facebookAccessToken != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                ProtoWriter.WriteString(facebookAccessToken, dest);
            }
            // A null flag writes nothing, while false writes field 7 with the value 0, so null,
            // false and true each produce different bytes.
            bool? facebookTimelineEnabled = obj.FacebookTimelineEnabled;
            if (facebookTimelineEnabled.HasValue)
            {
                bool value = facebookTimelineEnabled.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(value, dest);
            }
            // The local declared for FacebookTimelineEnabled is reused for the next three nullable
            // flags, fields 8 to 10. Each assignment replaces its value before that flag's own
            // HasValue check, so no value carries over between flags.
            facebookTimelineEnabled = obj.PromotedBuddiesEnabled;
            if (facebookTimelineEnabled.HasValue)
            {
                bool value = facebookTimelineEnabled.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(value, dest);
            }
            facebookTimelineEnabled = obj.PresenceEnabled;
            if (facebookTimelineEnabled.HasValue)
            {
                bool value = facebookTimelineEnabled.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(value, dest);
            }
            facebookTimelineEnabled = obj.PvPWageringInvitesEnabled;
            if (facebookTimelineEnabled.HasValue)
            {
                bool value = facebookTimelineEnabled.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(value, dest);
            }
            // OnboardingStep is written as a varint in field 11 whenever it has a value. A step of
            // 0 is still written, because HasValue decides and the number does not; a negative
            // step is encoded as a ten-byte varint by WriteInt32.
            int? onboardingStep = obj.OnboardingStep;
            if (onboardingStep.HasValue)
            {
                int step = onboardingStep.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
                ProtoWriter.WriteInt32(step, dest);
            }
        }
    }
}
