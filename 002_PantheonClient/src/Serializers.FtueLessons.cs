/*
 * Converts first-time-user lesson data to and from the protocol buffer wire format through
 * protobuf-net. The data is an outer Response wrapper holding a FtueLessonsResponse, which holds a
 * list of lesson models, each of which holds a list of slide models. Every Read overload loops
 * over field headers and creates its object only when the first field arrives. It dispatches on
 * the field number, skips numbers it does not know, and on empty input still returns a new empty
 * object. Every Write overload first rejects subclasses, then writes fields in ascending number
 * order. It omits null references but always writes value-type fields. Nested messages are framed
 * by StartSubItem/EndSubItem pairs, and the overloads reach each other for nested types by
 * overload resolution.
 */
namespace Pantheon.Client
{
    using System;
    using System.Runtime.CompilerServices;

    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Fills a lesson from the reader. A caller passing null gets a new instance, and a caller
        /// passing an existing lesson has the incoming fields merged over it. Field 9 appends
        /// slides rather than replacing the list.
        /// </summary>
        private static TorneVik.Common.FtueLessonModel Read(TorneVik.Common.FtueLessonModel obj, ProtoBuf.ProtoReader reader)
        {
            // Declared outside the loop so the enum switch in field 3 can assign it from any case.
            // If field 3 appears twice, the later value wins on the object.
            TorneVik.Common.ScreenTrigger trigger = default(TorneVik.Common.ScreenTrigger);
            int num4;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop. Every positive value is a field number handled below.
            while ((num4 = reader.ReadFieldHeader()) > 0)
            {
                // The instance is created lazily inside the loop, so it exists only once at least
                // one field is present. NoteObject registers it with the reader before any of its
                // fields are filled.
                if (obj == null)
                {
                    TorneVik.Common.FtueLessonModel model = new TorneVik.Common.FtueLessonModel();
                    ProtoBuf.ProtoReader.NoteObject(model, reader);
                    obj = model;
                }
                // Field numbers 1 to 9 map to lesson properties. Any other number is skipped, so a
                // message carrying newer fields still parses.
                switch (num4)
                {
                    case 1:
                    {
                        string str2 = reader.ReadString();
                        // A string is assigned only when the reader returns non-null, so a
                        // property already set on a merged object is not cleared. An empty string
                        // is assigned like any other value.
                        if (str2 != null)
                        {
                            obj.Id = str2;
                        }
                        break;
                    }
                    case 2:
                    {
                        string str3 = reader.ReadString();
                        if (str3 != null)
                        {
                            obj.Name = str3;
                        }
                        break;
                    }
                    case 3:
                    {
                        // The wire carries the enum as a plain int32. The switch below maps each
                        // accepted number, 0 through 43, to one ScreenTrigger member. For example,
                        // 13 becomes Store and 30 becomes MainMenu.
                        int num5 = reader.ReadInt32();
                        switch (num5)
                        {
                            case 0: trigger = TorneVik.Common.ScreenTrigger.AppLaunch; break;
                            case 1: trigger = TorneVik.Common.ScreenTrigger.Continue; break;
                            case 2: trigger = TorneVik.Common.ScreenTrigger.PurchaseExperience; break;
                            case 3: trigger = TorneVik.Common.ScreenTrigger.ClosePurchaseExperience; break;
                            case 4: trigger = TorneVik.Common.ScreenTrigger.GeoPurchaseLaunchBackToCompose; break;
                            case 5: trigger = TorneVik.Common.ScreenTrigger.Profile; break;
                            case 6: trigger = TorneVik.Common.ScreenTrigger.ClaimConsumable; break;
                            case 7: trigger = TorneVik.Common.ScreenTrigger.Login; break;
                            case 8: trigger = TorneVik.Common.ScreenTrigger.RestorePurchases; break;
                            case 9: trigger = TorneVik.Common.ScreenTrigger.PowerUpPurchaseFromSettings; break;
                            case 10: trigger = TorneVik.Common.ScreenTrigger.AppResume; break;
                            case 11: trigger = TorneVik.Common.ScreenTrigger.GeoPurchaseLaunch; break;
                            case 12: trigger = TorneVik.Common.ScreenTrigger.GeoPurchaseResume; break;
                            case 13: trigger = TorneVik.Common.ScreenTrigger.Store; break;
                            case 14: trigger = TorneVik.Common.ScreenTrigger.GamePois; break;
                            case 15: trigger = TorneVik.Common.ScreenTrigger.MatchSummaries; break;
                            case 16: trigger = TorneVik.Common.ScreenTrigger.Compose; break;
                            case 17: trigger = TorneVik.Common.ScreenTrigger.Add; break;
                            case 18: trigger = TorneVik.Common.ScreenTrigger.FriendsInvite; break;
                            case 19: trigger = TorneVik.Common.ScreenTrigger.FriendsSelection; break;
                            case 20: trigger = TorneVik.Common.ScreenTrigger.ViaApi; break;
                            case 21: trigger = TorneVik.Common.ScreenTrigger.Resign; break;
                            case 22: trigger = TorneVik.Common.ScreenTrigger.Swap; break;
                            case 23: trigger = TorneVik.Common.ScreenTrigger.Quit; break;
                            case 24: trigger = TorneVik.Common.ScreenTrigger.InvalidMove; break;
                            case 25: trigger = TorneVik.Common.ScreenTrigger.GameResume; break;
                            case 26: trigger = TorneVik.Common.ScreenTrigger.GameInviteAccept; break;
                            case 27: trigger = TorneVik.Common.ScreenTrigger.GameCached; break;
                            case 28: trigger = TorneVik.Common.ScreenTrigger.GameMoveAnimationEnd; break;
                            case 29: trigger = TorneVik.Common.ScreenTrigger.MerchSaleNotice; break;
                            case 30: trigger = TorneVik.Common.ScreenTrigger.MainMenu; break;
                            case 31: trigger = TorneVik.Common.ScreenTrigger.MerchShow; break;
                            case 32: trigger = TorneVik.Common.ScreenTrigger.InterstitialShow; break;
                            case 33: trigger = TorneVik.Common.ScreenTrigger.TopBar; break;
                            case 34: trigger = TorneVik.Common.ScreenTrigger.Leaderboard; break;
                            case 35: trigger = TorneVik.Common.ScreenTrigger.BoardDetail; break;
                            case 36: trigger = TorneVik.Common.ScreenTrigger.Settings; break;
                            case 37: trigger = TorneVik.Common.ScreenTrigger.Blitz; break;
                            case 38: trigger = TorneVik.Common.ScreenTrigger.BlitzMakeMoves; break;
                            case 39: trigger = TorneVik.Common.ScreenTrigger.BlitzNewTrick; break;
                            case 40: trigger = TorneVik.Common.ScreenTrigger.BlitzShare; break;
                            case 41: trigger = TorneVik.Common.ScreenTrigger.BlitzBoardBrowsing; break;
                            case 42: trigger = TorneVik.Common.ScreenTrigger.BlitzEndGamePanel; break;
                            case 43: trigger = TorneVik.Common.ScreenTrigger.BlitzPostGamePanel; break;
                            // Any number outside 0 to 43 (for example 44 or -1) reaches
                            // ThrowEnumException with the ScreenTrigger type and the raw value.
                            default:
                                reader.ThrowEnumException(typeof(TorneVik.Common.ScreenTrigger), num5);
                                break;
                        }
                        // Reached after a matched case, which stores the mapped member on the
                        // lesson.
                        obj.ScreenTrigger = trigger;
                        break;
                    }
                    case 4:
                    {
                        // Priority, MinPlayerLevel and MaxDaysSinceInstall are plain int32 varints
                        // with no range check. Zero and negative values are stored as read.
                        int num6 = reader.ReadInt32();
                        obj.Priority = num6;
                        break;
                    }
                    case 5:
                    {
                        int num7 = reader.ReadInt32();
                        obj.MinPlayerLevel = num7;
                        break;
                    }
                    case 6:
                    {
                        int num8 = reader.ReadInt32();
                        obj.MaxDaysSinceInstall = num8;
                        break;
                    }
                    case 7:
                    {
                        string str8 = reader.ReadString();
                        if (str8 != null)
                        {
                            obj.IntroImageUrl = str8;
                        }
                        break;
                    }
                    case 8:
                    {
                        string str9 = reader.ReadString();
                        if (str9 != null)
                        {
                            obj.MinClientVersion = str9;
                        }
                        break;
                    }
                    case 9:
                    {
                        // Keeps the lesson's current list in list2 so that, after reading, the
                        // code can tell whether it appended to an existing list or built a new
                        // one.
                        System.Collections.Generic.List<TorneVik.Common.FtueLessonSlideModel> slides = obj.Slides;
                        System.Collections.Generic.List<TorneVik.Common.FtueLessonSlideModel> list2 = slides;
                        // With no existing list, a new one is filled and assigned below. With an
                        // existing list, the slides are appended to it in place.
                        if (slides == null)
                        {
                            slides = new System.Collections.Generic.List<TorneVik.Common.FtueLessonSlideModel>();
                        }
                        // Remembers field 9 so the do-while below can keep consuming back-to-back
                        // slide entries that share this field number.
                        int fieldNumber = reader.FieldNumber;
                        // Each iteration reads one length-prefixed slide. StartSubItem limits the
                        // reader to that slide's bytes, and EndSubItem moves past them. Passing
                        // null (default) makes the slide Read build a fresh slide for every entry.
                        // TryReadFieldHeader consumes the next header only when it is field 9
                        // again. A different number is left for the outer loop, and a later,
                        // non-adjacent field 9 re-enters this case and appends to the same list.
                        do
                        {
                            System.Collections.Generic.List<TorneVik.Common.FtueLessonSlideModel> list4 = slides;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            TorneVik.Common.FtueLessonSlideModel slideModel = Read(default(TorneVik.Common.FtueLessonSlideModel), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list4.Add(slideModel);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // If the list is the one already on the lesson, list2 becomes null and the
                        // setter is skipped. Otherwise the new list is assigned. For example, with
                        // Slides null and 3 slides on the wire, a 3-item list is assigned. With
                        // Slides already holding 2 items and 3 arriving, the same list now holds
                        // 5.
                        list2 = (list2 == slides) ? null : slides;
                        if (list2 != null)
                        {
                            obj.Slides = list2;
                        }
                        break;
                    }
                    default:
                        reader.SkipField();
                        break;
                }
            }
            // Reached when the message had no fields at all, so a null input still yields an empty
            // lesson instead of null. A non-null input with no fields is returned unchanged.
            if (obj == null)
            {
                TorneVik.Common.FtueLessonModel model6 = new TorneVik.Common.FtueLessonModel();
                ProtoBuf.ProtoReader.NoteObject(model6, reader);
                obj = model6;
            }
            return obj;
        }

        /// <summary>
        /// Writes a slide's fields 1 to 6 to the writer. The caller is expected to have written the
        /// field header and opened the sub-item around this call.
        /// </summary>
        private static void Write(TorneVik.Common.FtueLessonSlideModel obj, ProtoBuf.ProtoWriter dest)
        {
            // Only the exact slide type is accepted. A derived object fails through
            // ThrowUnexpectedSubtype before any bytes are written.
            if (obj.GetType() != typeof(TorneVik.Common.FtueLessonSlideModel))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.FtueLessonSlideModel), obj.GetType());
            }
            string id = obj.Id;
            if (id != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(id, dest);
            }
            // Sequence is a value type, so it is always written, even when it is 0. A reader
            // therefore always receives field 2.
            int sequence = obj.Sequence;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(sequence, dest);
            string title = obj.Title;
            if (title != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(title, dest);
            }
            // Null strings are left off the wire, and the slide Read then leaves the matching
            // property at its existing value. An empty string is still written.
            string body = obj.Body;
            if (body != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(body, dest);
            }
            string imageUrl = obj.ImageUrl;
            if (imageUrl != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(imageUrl, dest);
            }
            string actionUrl = obj.ActionUrl;
            if (actionUrl != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(actionUrl, dest);
            }
        }

        /// <summary>
        /// Mirrors the slide Write. Field numbers 1 to 6 map to the same properties, and string
        /// fields are assigned only when non-null.
        /// </summary>
        private static TorneVik.Common.FtueLessonSlideModel Read(TorneVik.Common.FtueLessonSlideModel obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            // Stops at the end of the slide's sub-item, because the enclosing StartSubItem call
            // limits the reader to the slide's length.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    TorneVik.Common.FtueLessonSlideModel model = new TorneVik.Common.FtueLessonSlideModel();
                    ProtoBuf.ProtoReader.NoteObject(model, reader);
                    obj = model;
                }
                switch (num)
                {
                    case 1:
                    {
                        string str2 = reader.ReadString();
                        if (str2 != null)
                        {
                            obj.Id = str2;
                        }
                        break;
                    }
                    case 2:
                    {
                        // Sequence is taken as read, with no check for negatives or duplicates
                        // across slides. The list order is wire order, not Sequence order.
                        int num2 = reader.ReadInt32();
                        obj.Sequence = num2;
                        break;
                    }
                    case 3:
                    {
                        string str3 = reader.ReadString();
                        if (str3 != null)
                        {
                            obj.Title = str3;
                        }
                        break;
                    }
                    case 4:
                    {
                        string str4 = reader.ReadString();
                        if (str4 != null)
                        {
                            obj.Body = str4;
                        }
                        break;
                    }
                    case 5:
                    {
                        string str5 = reader.ReadString();
                        if (str5 != null)
                        {
                            obj.ImageUrl = str5;
                        }
                        break;
                    }
                    case 6:
                    {
                        string str6 = reader.ReadString();
                        if (str6 != null)
                        {
                            obj.ActionUrl = str6;
                        }
                        break;
                    }
                    // Unknown field numbers are skipped so extra slide fields do not break
                    // parsing.
                    default:
                        reader.SkipField();
                        break;
                }
            }
            // An empty slide message (a zero-length sub-item) still produces an empty slide
            // object, so the lesson's list never receives a null entry from this path.
            if (obj == null)
            {
                TorneVik.Common.FtueLessonSlideModel model6 = new TorneVik.Common.FtueLessonSlideModel();
                ProtoBuf.ProtoReader.NoteObject(model6, reader);
                obj = model6;
            }
            return obj;
        }

        /// <summary>
        /// Writes the response's lesson list as repeated field 1, one length-prefixed sub-message
        /// per lesson. A null list writes nothing, and an empty list also writes nothing.
        /// </summary>
        private static void Write(TorneVik.Common.FtueLessonsResponse obj, ProtoBuf.ProtoWriter dest)
        {
            // Rejects subclasses before writing, as the other Write overloads do.
            if (obj.GetType() != typeof(TorneVik.Common.FtueLessonsResponse))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.FtueLessonsResponse), obj.GetType());
            }
            System.Collections.Generic.List<TorneVik.Common.FtueLessonModel> lessons = obj.Lessons;
            if (lessons != null)
            {
                // The List enumerator throws if the list is changed during the loop. The finally
                // block disposes it on both the normal path and the exception path.
                System.Collections.Generic.List<TorneVik.Common.FtueLessonModel>.Enumerator enumerator = lessons.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        TorneVik.Common.FtueLessonModel model = enumerator.Current;
                        // WireType.String here marks a length-delimited nested message, not text.
                        // StartSubItem and EndSubItem write the length around whatever the lesson
                        // Write overload emits.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(model, dest);
                        Write(model, dest);
                        ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
                    }
                }
                finally
                {
                    ((System.IDisposable) enumerator).Dispose();
                }
            }
        }

        /// <summary>
        /// Reads the lesson list from field 1 and skips every other field number. It uses the same
        /// append-or-assign list handling as the lesson's slide list.
        /// </summary>
        private static TorneVik.Common.FtueLessonsResponse Read(TorneVik.Common.FtueLessonsResponse obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    TorneVik.Common.FtueLessonsResponse response = new TorneVik.Common.FtueLessonsResponse();
                    ProtoBuf.ProtoReader.NoteObject(response, reader);
                    obj = response;
                }
                // Any field other than 1 is skipped, and the loop continues to the next header.
                if (num != 1)
                {
                    reader.SkipField();
                    continue;
                }
                // list2 holds the original reference. If lessons already existed, new entries are
                // appended to them in place and the setter is not called.
                System.Collections.Generic.List<TorneVik.Common.FtueLessonModel> lessons = obj.Lessons;
                System.Collections.Generic.List<TorneVik.Common.FtueLessonModel> list2 = lessons;
                if (lessons == null)
                {
                    lessons = new System.Collections.Generic.List<TorneVik.Common.FtueLessonModel>();
                }
                // Adjacent repeated field-1 entries are read in one pass through the do-while.
                // Each call to the lesson Read gets null, so every entry becomes a new lesson
                // object.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    System.Collections.Generic.List<TorneVik.Common.FtueLessonModel> list4 = lessons;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    TorneVik.Common.FtueLessonModel lessonModel = Read(default(TorneVik.Common.FtueLessonModel), reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list4.Add(lessonModel);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // A non-null list2 means a new list was created here, and it is attached to the
                // response. A reused list is already attached.
                list2 = (list2 == lessons) ? null : lessons;
                if (list2 != null)
                {
                    obj.Lessons = list2;
                }
            }
            // Empty input still returns a new response with Lessons left as the constructor sets
            // it.
            if (obj == null)
            {
                TorneVik.Common.FtueLessonsResponse response6 = new TorneVik.Common.FtueLessonsResponse();
                ProtoBuf.ProtoReader.NoteObject(response6, reader);
                obj = response6;
            }
            return obj;
        }

        /// <summary>
        /// Writes the generic Response wrapper: error as field 1, success flag as field 2, trace as
        /// field 3, and the lesson payload as field 0x65 (101).
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.FtueLessonsResponse> obj, ProtoBuf.ProtoWriter dest)
        {
            // The check compares against the closed generic type, so only exactly
            // Response<FtueLessonsResponse> passes.
            if (obj.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.FtueLessonsResponse>))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.FtueLessonsResponse>), obj.GetType());
            }
            // One token variable serves both nested messages below. Each StartSubItem is closed by
            // its own EndSubItem before the next one opens.
            TorneVik.Common.Error error = obj.Error;
            ProtoBuf.SubItemToken token;
            if (error != null)
            {
                // The error is written as a length-delimited nested message through the Error
                // overload of Write, and only when an error object exists.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(error, dest);
                Write(error, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // IsSuccess is always written as a varint boolean, even when false.
            bool isSuccess = obj.IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
            string trace = obj.Trace;
            if (trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(trace, dest);
            }
            TorneVik.Common.FtueLessonsResponse data = obj.Data;
            if (data != null)
            {
                // The payload goes out last under field 0x65. It is skipped entirely when Data is
                // null, so a reader then leaves Data unchanged.
                ProtoBuf.ProtoWriter.WriteFieldHeader(0x65, ProtoBuf.WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(data, dest);
                Write(data, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads the wrapper. Unlike the list fields, the nested Error and Data are merged into any
        /// objects already on the wrapper rather than replaced with new ones.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.FtueLessonsResponse> Read(TorneVik.Common.Response<TorneVik.Common.FtueLessonsResponse> obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            ProtoBuf.SubItemToken token;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    TorneVik.Common.Response<TorneVik.Common.FtueLessonsResponse> response = new TorneVik.Common.Response<TorneVik.Common.FtueLessonsResponse>();
                    ProtoBuf.ProtoReader.NoteObject(response, reader);
                    obj = response;
                }
                switch (num)
                {
                    case 1:
                    {
                        // The existing Error (possibly null) is passed to its Read overload, so
                        // fields arriving for it update that object.
                        TorneVik.Common.Error error = obj.Error;
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The nested Read runs between StartSubItem and EndSubItem, which limit it
                        // to the error's own bytes and then move the reader past them.
                        TorneVik.Common.Error error2 = Read(error, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        TorneVik.Common.Error error3 = error2;
                        if (error3 != null)
                        {
                            obj.Error = error3;
                        }
                        break;
                    }
                    case 2:
                    {
                        // The boolean is stored as read, with no consistency check against Error
                        // being present.
                        bool flag = reader.ReadBoolean();
                        obj.IsSuccess = flag;
                        break;
                    }
                    case 3:
                    {
                        string str = reader.ReadString();
                        if (str != null)
                        {
                            obj.Trace = str;
                        }
                        break;
                    }
                    // Field 0x65 (101) carries the lesson payload. Passing obj.Data lets an
                    // existing payload keep its Lessons list, which then receives the appended
                    // lessons.
                    case 0x65:
                    {
                        TorneVik.Common.FtueLessonsResponse response = obj.Data;
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        TorneVik.Common.FtueLessonsResponse data = Read(response, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        TorneVik.Common.FtueLessonsResponse local1 = data;
                        // The Read overloads shown return a non-null object, so Data is set
                        // whenever field 0x65 is present.
                        if (local1 != null)
                        {
                            obj.Data = local1;
                        }
                        break;
                    }
                    default:
                        reader.SkipField();
                        break;
                }
            }
            // A message with no fields still yields a new wrapper, leaving IsSuccess, Error, Trace
            // and Data at their constructor values.
            if (obj == null)
            {
                TorneVik.Common.Response<TorneVik.Common.FtueLessonsResponse> response8 = new TorneVik.Common.Response<TorneVik.Common.FtueLessonsResponse>();
                ProtoBuf.ProtoReader.NoteObject(response8, reader);
                obj = response8;
            }
            return obj;
        }
    }
}
