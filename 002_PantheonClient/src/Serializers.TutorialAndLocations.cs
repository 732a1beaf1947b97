/*
 * Converts disk cache entries, PantheonDto, tutorial-completion messages, location messages and
 * their Response wrappers between objects and the protobuf wire format, reading and writing field
 * by field through protobuf-net's ProtoReader and ProtoWriter. Each Write overload first rejects
 * any runtime type other than the exact declared one, then emits fields in ascending number order
 * and leaves out null references. Each Read overload loops over field headers until the reader
 * reports the end of the message. It creates its target on demand, or merges into the object
 * passed in, and unknown fields are skipped. Nested messages are framed with StartSubItem and
 * EndSubItem and passed to the overload that matches their static type, so a Response call runs
 * through the DTO overloads and LocationDto runs through the PuzzleDto overloads. Write arguments
 * must be non-null, and Read needs a reader that is positioned at the start of a message or
 * sub-item.
 */
using System;
using ProtoBuf.Meta;
using TorneVik.Common;
using TorneVik.Client.Services;
using TorneVik.Client.Purchasing;
using Pantheon.Common;
using Pantheon.Common.Modules.Tutorials;
using Pantheon.Common.Modules.Puzzles;

namespace Pantheon.Client
{
	public sealed partial class Serializers : TypeModel
	{

	    /// <summary>
	    /// Fills a DiskLRUCacheEntry from one message: field 1 is Filename, 2 is LastAccessed and 3
	    /// is Size, and any other number is skipped. If an existing entry is passed in, the stream
	    /// is merged into it, so properties with no field in the stream keep their old values. If
	    /// null is passed, a new entry is built. The return value is non-null in every case,
	    /// including a message with no fields.
	    /// </summary>
	    private static DiskLRUCacheEntry Read(DiskLRUCacheEntry diskLRUCacheEntry, global::ProtoBuf.ProtoReader source)
	    {
	        int field;
	        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
	        // the loop. A positive value is the number of the next field.
	        while((field = source.ReadFieldHeader()) > 0)
	        {
	            switch(field)
	            {
	                   case 1:
	                      {
	                          // The entry is created when the first field arrives, not before the
	                          // loop. NoteObject registers the new instance with the reader for
	                          // reference tracking. Every case repeats this guard because any
	                          // field number may come first.
	                          if (diskLRUCacheEntry == null) { global::ProtoBuf.ProtoReader.NoteObject(diskLRUCacheEntry = new global::DiskLRUCacheEntry(), source); }
	                          string value = source.ReadString();
	                          // A null string leaves the existing Filename as it is instead of
	                          // clearing it.
	                          if (value != null) diskLRUCacheEntry.Filename = value;

	                          break;
	                      }
	                   case 2:
	                      {
	                          if (diskLRUCacheEntry == null) { global::ProtoBuf.ProtoReader.NoteObject(diskLRUCacheEntry = new global::DiskLRUCacheEntry(), source); }
	                          // BclHelpers.ReadDateTime decodes protobuf-net's DateTime layout, so
	                          // the data must have been written with the matching BclHelpers
	                          // DateTime call and not as a plain integer.
	                          System.DateTime value = global::ProtoBuf.BclHelpers.ReadDateTime(source);
	                          diskLRUCacheEntry.LastAccessed = value;

	                          break;
	                      }
	                   case 3:
	                      {
	                          if (diskLRUCacheEntry == null) { global::ProtoBuf.ProtoReader.NoteObject(diskLRUCacheEntry = new global::DiskLRUCacheEntry(), source); }
	                          // Read as an unsigned 64-bit varint, so sizes above Int64.MaxValue
	                          // come back unchanged, provided the writer used the same unsigned
	                          // encoding.
	                          ulong value = source.ReadUInt64();
	                          diskLRUCacheEntry.Size = value;

	                          break;
	                      }
	                   default:
	                       {
	                           if (diskLRUCacheEntry == null) { global::ProtoBuf.ProtoReader.NoteObject(diskLRUCacheEntry = new global::DiskLRUCacheEntry(), source); }
	                           // A field number not listed above is consumed and dropped, so a
	                           // message that carries extra fields still parses.
	                           source.SkipField();

	                           break;
	                      }
	            }
	        }
	        // Covers a message with zero fields, such as an empty sub-item, where no case ran; it
	        // ensures a non-null return.
	        if (diskLRUCacheEntry == null) { global::ProtoBuf.ProtoReader.NoteObject(diskLRUCacheEntry = new global::DiskLRUCacheEntry(), source); }

	        return diskLRUCacheEntry;
	    }
	    
	    /// <summary>
	    /// Writes Id as field 1 in varint form, with no default check, so an Id of 0 is still
	    /// written: the header byte is (1 &lt;&lt; 3) | 0 = 8, followed by a value byte of 0.
	    /// GetType is called on the argument, so it must not be null.
	    /// </summary>
	    private static void Write(PantheonDto pantheonDto, global::ProtoBuf.ProtoWriter destination)
	    {
	        // An instance of a subclass makes this throw, because this overload knows only
	        // PantheonDto's own field and would silently drop the rest.
	        if(pantheonDto.GetType() != typeof(global::Pantheon.Common.PantheonDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.PantheonDto), pantheonDto.GetType());

	        int value = pantheonDto.Id;
	        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, destination);
	        global::ProtoBuf.ProtoWriter.WriteInt32(value, destination);
	    }

	    /// <summary>
	    /// Reads a PantheonDto in which field 1 is the only recognized number. If field 1 appears
	    /// more than once, the last Id wins. With a null target and no fields, the result is a new
	    /// PantheonDto with a default Id.
	    /// </summary>
	    private static PantheonDto Read(PantheonDto pantheonDto, global::ProtoBuf.ProtoReader source)
	    {
	        int field;
	        while((field = source.ReadFieldHeader()) > 0)
	        {
	            switch(field)
	            {
	                   case 1:
	                      {
	                          if (pantheonDto == null) { global::ProtoBuf.ProtoReader.NoteObject(pantheonDto = new global::Pantheon.Common.PantheonDto(), source); }
	                          int value = source.ReadInt32();
	                          pantheonDto.Id = value;

	                          break;
	                      }
	                   default:
	                       {
	                           if (pantheonDto == null) { global::ProtoBuf.ProtoReader.NoteObject(pantheonDto = new global::Pantheon.Common.PantheonDto(), source); }
	                           source.SkipField();

	                           break;
	                      }
	            }
	        }
	        if (pantheonDto == null) { global::ProtoBuf.ProtoReader.NoteObject(pantheonDto = new global::Pantheon.Common.PantheonDto(), source); }

	        return pantheonDto;
	    }
	    
	    /// <summary>
	    /// Writes each tutorial name as its own field-1 record, as an unpacked repeated string, in
	    /// list order. A null list and an empty list both write nothing, so a reader cannot tell
	    /// them apart and leaves the list on its target as it was.
	    /// </summary>
	    private static void Write(TutorialCompleteDto tutorialCompleteDto, global::ProtoBuf.ProtoWriter destination)
	    {
	        if(tutorialCompleteDto.GetType() != typeof(global::Pantheon.Common.Modules.Tutorials.TutorialCompleteDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Tutorials.TutorialCompleteDto), tutorialCompleteDto.GetType());

	        {
	            global::System.Collections.Generic.List<string> list = tutorialCompleteDto.TutorialsCompleted;
	            if (list != null)
	            {
	                // For example, ["intro", "shop"] becomes two field-1 records, each made of a
	                // header followed by the length-prefixed text.
	                foreach (var item in list)
	                {
	                     global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, destination);
	                     global::ProtoBuf.ProtoWriter.WriteString(item, destination);
	                }
	            }
	        }
	    }

	    /// <summary>
	    /// Reads a TutorialCompleteDto and appends every field-1 string to TutorialsCompleted,
	    /// while other fields are skipped. A list already on the target is kept and added to, not
	    /// replaced.
	    /// </summary>
	    private static TutorialCompleteDto Read(TutorialCompleteDto tutorialCompleteDto, global::ProtoBuf.ProtoReader source)
	    {
	        int field;
	        while((field = source.ReadFieldHeader()) > 0)
	        {
	            switch(field)
	            {
	                   case 1:
	                      {
	                          if (tutorialCompleteDto == null) { global::ProtoBuf.ProtoReader.NoteObject(tutorialCompleteDto = new global::Pantheon.Common.Modules.Tutorials.TutorialCompleteDto(), source); }
	                          // oldValue is the list that gets filled, and newValue keeps the
	                          // reference the object held before, so the step below can tell
	                          // whether a new list has to be assigned.
	                          System.Collections.Generic.List<string> oldValue = tutorialCompleteDto.TutorialsCompleted, newValue = oldValue;
	                          // When the object has no list yet, a new one is created here but
	                          // attached only after the reading is done.
	                          if (oldValue == null) oldValue = new System.Collections.Generic.List<string>();
	                          // The current field number is saved so that directly following
	                          // records with the same number are consumed in a single pass.
	                          int saveField = source.FieldNumber;
	                          do
	                          {
	                              oldValue.Add(source.ReadString());
	                          } while (source.TryReadFieldHeader(saveField));
	                          // A reused list was filled in place and is not assigned again; only
	                          // a newly created list is stored. For example, an existing ["a"]
	                          // followed by "b" and "c" in the stream gives ["a", "b", "c"] in the
	                          // same instance.
	                          newValue = object.ReferenceEquals(newValue, oldValue) ? null : oldValue;
	                          if (newValue != null) tutorialCompleteDto.TutorialsCompleted = newValue;

	                          break;
	                      }
	                   default:
	                       {
	                           if (tutorialCompleteDto == null) { global::ProtoBuf.ProtoReader.NoteObject(tutorialCompleteDto = new global::Pantheon.Common.Modules.Tutorials.TutorialCompleteDto(), source); }
	                           source.SkipField();

	                           break;
	                      }
	            }
	        }
	        // Gives a new, empty TutorialCompleteDto when the message had no fields and no target
	        // was passed in.
	        if (tutorialCompleteDto == null) { global::ProtoBuf.ProtoReader.NoteObject(tutorialCompleteDto = new global::Pantheon.Common.Modules.Tutorials.TutorialCompleteDto(), source); }

	        return tutorialCompleteDto;
	    }
	    
	    /// <summary>
	    /// Writes a Response wrapper with Error as field 1, IsSuccess as 2, Trace as 3 and Data as
	    /// 101. Error and Data are nested messages written by their own overloads. The response
	    /// must not be null.
	    /// </summary>
	    private static void Write(Response<TutorialCompleteDto> response, global::ProtoBuf.ProtoWriter destination)
	    {
	        if(response.GetType() != typeof(global::TorneVik.Common.Response<Pantheon.Common.Modules.Tutorials.TutorialCompleteDto>)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<Pantheon.Common.Modules.Tutorials.TutorialCompleteDto>), response.GetType());

	        {
	            global::TorneVik.Common.Error tmp = response.Error;
	            // A null Error writes nothing, so a reader that merges into an existing response
	            // keeps that response's Error.
	            if (tmp != null)
	            {
	                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, destination);
	                // StartSubItem and EndSubItem frame the nested Error as one length-delimited
	                // record. Each StartSubItem must be closed with EndSubItem and its own token,
	                // in nesting order, or the length prefixes come out wrong.
	                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, destination);
	                Write(tmp, destination);
	                global::ProtoBuf.ProtoWriter.EndSubItem(token, destination);
	            }
	        }
	        // IsSuccess is written even when it is false, so a merging reader always overwrites
	        // it.
	        bool value = response.IsSuccess;
	        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, destination);
	        global::ProtoBuf.ProtoWriter.WriteBoolean(value, destination);
	        {
	            // A null Trace is left out, and the reader then keeps whatever Trace its target
	            // already had.
	            string tmp = response.Trace;
	            if (tmp != null)
	            {
	                 global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, destination);
	                 global::ProtoBuf.ProtoWriter.WriteString(tmp, destination);
	            }
	        }
	        {
	            Pantheon.Common.Modules.Tutorials.TutorialCompleteDto tmp = response.Data;
	            if (tmp != null)
	            {
	                 // Data goes under field 101, away from the wrapper's own fields 1 to 3. Its
	                 // contents are written by the TutorialCompleteDto overload inside a sub-item
	                 // frame.
	                 global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, destination);
	                 global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, destination);
	                 Write(tmp, destination);
	                 global::ProtoBuf.ProtoWriter.EndSubItem(token, destination);
	            }
	        }
	    }

	    /// <summary>
	    /// Reads a Response&lt;TutorialCompleteDto&gt; and merges into the given response when one
	    /// is passed. Error (1) and Data (101) are nested messages, IsSuccess (2) is a boolean and
	    /// Trace (3) is a string. Any other field is skipped.
	    /// </summary>
	    private static TorneVik.Common.Response<TutorialCompleteDto> Read(TorneVik.Common.Response<TutorialCompleteDto> response, global::ProtoBuf.ProtoReader source)
	    {
	        int field;
	        while((field = source.ReadFieldHeader()) > 0)
	        {
	            switch(field)
	            {
	                   case 1:
	                      {
	                          if (response == null) { global::ProtoBuf.ProtoReader.NoteObject(response = new global::TorneVik.Common.Response<Pantheon.Common.Modules.Tutorials.TutorialCompleteDto>(), source); }
	                          // The current Error, which may be null, is passed to the Error
	                          // overload, and the result is stored only when it is non-null.
	                          global::TorneVik.Common.Error newValue = response.Error;
	                          // StartSubItem reads the length prefix and limits the reader to the
	                          // nested message, so the inner read loop sees 0 at its end.
	                          // EndSubItem then returns to the outer message, and it must run even
	                          // when the nested message is empty.
	                          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
	                          newValue = Read(newValue, source);
	                          global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
	                          if (newValue != null) response.Error = newValue;

	                          break;
	                      }
	                   case 2:
	                      {
	                          if (response == null) { global::ProtoBuf.ProtoReader.NoteObject(response = new global::TorneVik.Common.Response<Pantheon.Common.Modules.Tutorials.TutorialCompleteDto>(), source); }
	                          // If field 2 occurs more than once, the last value wins.
	                          bool value = source.ReadBoolean();
	                          response.IsSuccess = value;

	                          break;
	                      }
	                   case 3:
	                      {
	                          if (response == null) { global::ProtoBuf.ProtoReader.NoteObject(response = new global::TorneVik.Common.Response<Pantheon.Common.Modules.Tutorials.TutorialCompleteDto>(), source); }
	                          string value = source.ReadString();
	                          // As with the other strings, a null result does not clear a Trace
	                          // that is already set.
	                          if (value != null) response.Trace = value;

	                          break;
	                      }
	                   case 101:
	                      {
	                          if (response == null) { global::ProtoBuf.ProtoReader.NoteObject(response = new global::TorneVik.Common.Response<Pantheon.Common.Modules.Tutorials.TutorialCompleteDto>(), source); }
	                          // The existing Data is passed on, so the TutorialCompleteDto reader
	                          // appends the incoming names to any list Data already holds.
	                          Pantheon.Common.Modules.Tutorials.TutorialCompleteDto newValue = response.Data;
	                          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
	                          newValue = Read(newValue, source);
	                          global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
	                          // When neither the target nor the stream provided Data, the property
	                          // keeps its value. An empty field-101 record still produces a
	                          // non-null empty DTO, because the nested reader always returns one.
	                          if (newValue != null) response.Data = newValue;

	                          break;
	                      }
	                   default:
	                       {
	                           if (response == null) { global::ProtoBuf.ProtoReader.NoteObject(response = new global::TorneVik.Common.Response<Pantheon.Common.Modules.Tutorials.TutorialCompleteDto>(), source); }
	                           source.SkipField();

	                           break;
	                      }
	            }
	        }
	        // Ensures the caller gets a response object even from an empty message.
	        if (response == null) { global::ProtoBuf.ProtoReader.NoteObject(response = new global::TorneVik.Common.Response<Pantheon.Common.Modules.Tutorials.TutorialCompleteDto>(), source); }

	        return response;
	    }
	    
	    /// <summary>
	    /// TutorialCompleteRequest uses the same wire layout as TutorialCompleteDto, with repeated
	    /// strings under field 1, so bytes written by either type parse with the other's Read.
	    /// </summary>
	    private static void Write(TutorialCompleteRequest tutorialCompleteRequest, global::ProtoBuf.ProtoWriter destination)
	    {
	        if(tutorialCompleteRequest.GetType() != typeof(global::Pantheon.Common.Modules.Tutorials.TutorialCompleteRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Tutorials.TutorialCompleteRequest), tutorialCompleteRequest.GetType());

	        {
	            // A null list writes no records at all, the same as an empty list.
	            global::System.Collections.Generic.List<string> list = tutorialCompleteRequest.TutorialsCompleted;
	            if (list != null)
	            {
	                foreach (var item in list)
	                {
	                     global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, destination);
	                     global::ProtoBuf.ProtoWriter.WriteString(item, destination);
	                }
	            }
	        }
	    }

	    /// <summary>
	    /// Reads a TutorialCompleteRequest using the same in-place append rule as the
	    /// TutorialCompleteDto reader. Only field 1 is recognized.
	    /// </summary>
	    private static TutorialCompleteRequest Read(TutorialCompleteRequest tutorialCompleteRequest, global::ProtoBuf.ProtoReader source)
	    {
	        int field;
	        while((field = source.ReadFieldHeader()) > 0)
	        {
	            switch(field)
	            {
	                   case 1:
	                      {
	                          if (tutorialCompleteRequest == null) { global::ProtoBuf.ProtoReader.NoteObject(tutorialCompleteRequest = new global::Pantheon.Common.Modules.Tutorials.TutorialCompleteRequest(), source); }
	                          System.Collections.Generic.List<string> oldValue = tutorialCompleteRequest.TutorialsCompleted, newValue = oldValue;
	                          if (oldValue == null) oldValue = new System.Collections.Generic.List<string>();
	                          int saveField = source.FieldNumber;
	                          do
	                          {
	                              oldValue.Add(source.ReadString());
	                          } while (source.TryReadFieldHeader(saveField));
	                          // Assignment happens only when a new list had to be created. An
	                          // existing list keeps its identity, so other references to it see
	                          // the added names.
	                          newValue = object.ReferenceEquals(newValue, oldValue) ? null : oldValue;
	                          if (newValue != null) tutorialCompleteRequest.TutorialsCompleted = newValue;

	                          break;
	                      }
	                   default:
	                       {
	                           if (tutorialCompleteRequest == null) { global::ProtoBuf.ProtoReader.NoteObject(tutorialCompleteRequest = new global::Pantheon.Common.Modules.Tutorials.TutorialCompleteRequest(), source); }
	                           source.SkipField();

	                           break;
	                      }
	            }
	        }
	        if (tutorialCompleteRequest == null) { global::ProtoBuf.ProtoReader.NoteObject(tutorialCompleteRequest = new global::Pantheon.Common.Modules.Tutorials.TutorialCompleteRequest(), source); }

	        return tutorialCompleteRequest;
	    }
	    
	    /// <summary>
	    /// Writes a LocationDto. Field 1 repeats once per puzzle, each one a nested PuzzleDto, and
	    /// after that Id goes in field 2 and SceneName in field 3, each only when non-null.
	    /// </summary>
	    private static void Write(LocationDto locationDto, global::ProtoBuf.ProtoWriter destination)
	    {
	        if(locationDto.GetType() != typeof(global::Pantheon.Common.Modules.Puzzles.LocationDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.LocationDto), locationDto.GetType());

	        {
	            global::System.Collections.Generic.List<Pantheon.Common.Modules.Puzzles.PuzzleDto> list = locationDto.Puzzles;
	            if (list != null)
	            {
	                // Every puzzle gets its own header and sub-item frame, so a list of three
	                // puzzles produces three field-1 records in list order.
	                foreach (var item in list)
	                {
	                     global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, destination);
	                     global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, destination);
	                              // The nested contents of each puzzle come from the PuzzleDto
	                              // Write overload, between this frame's start and end.
	                              Write(item, destination);
	                     global::ProtoBuf.ProtoWriter.EndSubItem(token, destination);
	                }
	            }
	        }
	        {
	            string tmp = locationDto.Id;
	            // A null Id writes nothing, so a merging reader keeps its old Id.
	            if (tmp != null)
	            {
	                 global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, destination);
	                 global::ProtoBuf.ProtoWriter.WriteString(tmp, destination);
	            }
	        }
	        {
	            string tmp = locationDto.SceneName;
	            if (tmp != null)
	            {
	                 global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, destination);
	                 global::ProtoBuf.ProtoWriter.WriteString(tmp, destination);
	            }
	        }
	    }

	    /// <summary>
	    /// Reads a LocationDto. Puzzles (1) are appended to any existing list, while Id (2) and
	    /// SceneName (3) are replaced only by non-null strings. Any other field is skipped.
	    /// </summary>
	    private static LocationDto Read(LocationDto locationDto, global::ProtoBuf.ProtoReader source)
	    {
	        int field;
	        while((field = source.ReadFieldHeader()) > 0)
	        {
	            switch(field)
	            {
	                   case 1:
	                      {
	                          if (locationDto == null) { global::ProtoBuf.ProtoReader.NoteObject(locationDto = new global::Pantheon.Common.Modules.Puzzles.LocationDto(), source); }
	                          System.Collections.Generic.List<Pantheon.Common.Modules.Puzzles.PuzzleDto> oldValue = locationDto.Puzzles, newValue = oldValue;
	                          if (oldValue == null) oldValue = new System.Collections.Generic.List<Pantheon.Common.Modules.Puzzles.PuzzleDto>();
	                          // Records carrying the same field number that follow one another are
	                          // read in a single pass, as in the string-list readers.
	                          int saveField = source.FieldNumber;
	                          do
	                          {
	                              // Each element has its own length prefix, and the frame is
	                              // opened and closed around every single element.
	                              global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
	                              // Each puzzle is read with a null target, so every record adds a
	                              // new element rather than merging into an element that is
	                              // already there.
	                              Pantheon.Common.Modules.Puzzles.PuzzleDto item = Read((Pantheon.Common.Modules.Puzzles.PuzzleDto)null, source);
	                              global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
	                              oldValue.Add(item);
	                          } while (source.TryReadFieldHeader(saveField));
	                          // The same rule as in the other list readers: only a newly created
	                          // list is assigned to Puzzles.
	                          newValue = object.ReferenceEquals(newValue, oldValue) ? null : oldValue;
	                          if (newValue != null) locationDto.Puzzles = newValue;

	                          break;
	                      }
	                   case 2:
	                      {
	                          if (locationDto == null) { global::ProtoBuf.ProtoReader.NoteObject(locationDto = new global::Pantheon.Common.Modules.Puzzles.LocationDto(), source); }
	                          string value = source.ReadString();
	                          // If field 2 occurs more than once, the last non-null Id wins.
	                          if (value != null) locationDto.Id = value;

	                          break;
	                      }
	                   case 3:
	                      {
	                          if (locationDto == null) { global::ProtoBuf.ProtoReader.NoteObject(locationDto = new global::Pantheon.Common.Modules.Puzzles.LocationDto(), source); }
	                          string value = source.ReadString();
	                          if (value != null) locationDto.SceneName = value;

	                          break;
	                      }
	                   default:
	                       {
	                           if (locationDto == null) { global::ProtoBuf.ProtoReader.NoteObject(locationDto = new global::Pantheon.Common.Modules.Puzzles.LocationDto(), source); }
	                           source.SkipField();

	                           break;
	                      }
	            }
	        }
	        // Gives a non-null LocationDto even when the sub-item held no fields.
	        if (locationDto == null) { global::ProtoBuf.ProtoReader.NoteObject(locationDto = new global::Pantheon.Common.Modules.Puzzles.LocationDto(), source); }

	        return locationDto;
	    }
	    
	    /// <summary>
	    /// Writes a Response&lt;LocationDto&gt; with the same layout as the TutorialCompleteDto
	    /// response; only the type of Data differs. The response must not be null.
	    /// </summary>
	    private static void Write(Response<LocationDto> response, global::ProtoBuf.ProtoWriter destination)
	    {
	        if(response.GetType() != typeof(global::TorneVik.Common.Response<Pantheon.Common.Modules.Puzzles.LocationDto>)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<Pantheon.Common.Modules.Puzzles.LocationDto>), response.GetType());

	        {
	            global::TorneVik.Common.Error tmp = response.Error;
	            if (tmp != null)
	            {
	                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, destination);
	                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, destination);
	                Write(tmp, destination);
	                global::ProtoBuf.ProtoWriter.EndSubItem(token, destination);
	            }
	        }
	        // IsSuccess is always written, with no check for a default value.
	        bool value = response.IsSuccess;
	        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, destination);
	        global::ProtoBuf.ProtoWriter.WriteBoolean(value, destination);
	        {
	            string tmp = response.Trace;
	            if (tmp != null)
	            {
	                 global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, destination);
	                 global::ProtoBuf.ProtoWriter.WriteString(tmp, destination);
	            }
	        }
	        {
	            Pantheon.Common.Modules.Puzzles.LocationDto tmp = response.Data;
	            if (tmp != null)
	            {
	                 // The LocationDto overload writes Data's nested contents, including every
	                 // puzzle, inside one field-101 frame.
	                 global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, destination);
	                 global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, destination);
	                 Write(tmp, destination);
	                 global::ProtoBuf.ProtoWriter.EndSubItem(token, destination);
	            }
	        }
	    }

	    /// <summary>
	    /// Reads a Response&lt;LocationDto&gt; with the same field numbers and merge rules as the
	    /// TutorialCompleteDto response reader.
	    /// </summary>
	    private static TorneVik.Common.Response<LocationDto> Read(TorneVik.Common.Response<LocationDto> response, global::ProtoBuf.ProtoReader source)
	    {
	        int field;
	        while((field = source.ReadFieldHeader()) > 0)
	        {
	            switch(field)
	            {
	                   case 1:
	                      {
	                          if (response == null) { global::ProtoBuf.ProtoReader.NoteObject(response = new global::TorneVik.Common.Response<Pantheon.Common.Modules.Puzzles.LocationDto>(), source); }
	                          // The existing Error, which may be null, goes to the Error overload.
	                          // Only a non-null result replaces it.
	                          global::TorneVik.Common.Error newValue = response.Error;
	                          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
	                          newValue = Read(newValue, source);
	                          global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
	                          if (newValue != null) response.Error = newValue;

	                          break;
	                      }
	                   case 2:
	                      {
	                          if (response == null) { global::ProtoBuf.ProtoReader.NoteObject(response = new global::TorneVik.Common.Response<Pantheon.Common.Modules.Puzzles.LocationDto>(), source); }
	                          bool value = source.ReadBoolean();
	                          response.IsSuccess = value;

	                          break;
	                      }
	                   case 3:
	                      {
	                          if (response == null) { global::ProtoBuf.ProtoReader.NoteObject(response = new global::TorneVik.Common.Response<Pantheon.Common.Modules.Puzzles.LocationDto>(), source); }
	                          string value = source.ReadString();
	                          if (value != null) response.Trace = value;

	                          break;
	                      }
	                   case 101:
	                      {
	                          if (response == null) { global::ProtoBuf.ProtoReader.NoteObject(response = new global::TorneVik.Common.Response<Pantheon.Common.Modules.Puzzles.LocationDto>(), source); }
	                          // Passing the current Data means incoming puzzles are appended to
	                          // the puzzles Data already has, and Id and SceneName are overwritten
	                          // only when they are sent.
	                          Pantheon.Common.Modules.Puzzles.LocationDto newValue = response.Data;
	                          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
	                          newValue = Read(newValue, source);
	                          global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
	                          if (newValue != null) response.Data = newValue;

	                          break;
	                      }
	                   default:
	                       {
	                           if (response == null) { global::ProtoBuf.ProtoReader.NoteObject(response = new global::TorneVik.Common.Response<Pantheon.Common.Modules.Puzzles.LocationDto>(), source); }
	                           source.SkipField();

	                           break;
	                      }
	            }
	        }
	        // Ensures the returned response is never null, even for an empty message.
	        if (response == null) { global::ProtoBuf.ProtoReader.NoteObject(response = new global::TorneVik.Common.Response<Pantheon.Common.Modules.Puzzles.LocationDto>(), source); }

	        return response;
	    }
	    
	    /// <summary>
	    /// Writes a LocationMetaDto, with each LocationMeta string as a field-1 record in list
	    /// order and then Id as field 2 when it is non-null.
	    /// </summary>
	    private static void Write(LocationMetaDto locationMetaDto, global::ProtoBuf.ProtoWriter destination)
	    {
	        if(locationMetaDto.GetType() != typeof(global::Pantheon.Common.Modules.Puzzles.LocationMetaDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.LocationMetaDto), locationMetaDto.GetType());

	        {
	            // A null or empty LocationMeta list writes no field-1 records.
	            global::System.Collections.Generic.List<string> list = locationMetaDto.LocationMeta;
	            if (list != null)
	            {
	                foreach (var item in list)
	                {
	                     global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, destination);
	                     global::ProtoBuf.ProtoWriter.WriteString(item, destination);
	                }
	            }
	        }
	        {
	            string tmp = locationMetaDto.Id;
	            if (tmp != null)
	            {
	                 global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, destination);
	                 global::ProtoBuf.ProtoWriter.WriteString(tmp, destination);
	            }
	        }
	    }

	    /// <summary>
	    /// Reads a LocationMetaDto. Strings in field 1 are appended to LocationMeta, the list is
	    /// created only when the object has none, and Id (2) is replaced only by a non-null value.
	    /// </summary>
	    private static LocationMetaDto Read(LocationMetaDto locationMetaDto, global::ProtoBuf.ProtoReader source)
	    {
	        int field;
	        while((field = source.ReadFieldHeader()) > 0)
	        {
	            switch(field)
	            {
	                   case 1:
	                      {
	                          if (locationMetaDto == null) { global::ProtoBuf.ProtoReader.NoteObject(locationMetaDto = new global::Pantheon.Common.Modules.Puzzles.LocationMetaDto(), source); }
	                          System.Collections.Generic.List<string> oldValue = locationMetaDto.LocationMeta, newValue = oldValue;
	                          if (oldValue == null) oldValue = new System.Collections.Generic.List<string>();
	                          // The current field number is saved so that adjacent field-1 records
	                          // are read in one pass.
	                          int saveField = source.FieldNumber;
	                          do
	                          {
	                              oldValue.Add(source.ReadString());
	                          } while (source.TryReadFieldHeader(saveField));
	                          // A list that already existed is filled in place; only a newly built
	                          // list is assigned.
	                          newValue = object.ReferenceEquals(newValue, oldValue) ? null : oldValue;
	                          if (newValue != null) locationMetaDto.LocationMeta = newValue;

	                          break;
	                      }
	                   case 2:
	                      {
	                          if (locationMetaDto == null) { global::ProtoBuf.ProtoReader.NoteObject(locationMetaDto = new global::Pantheon.Common.Modules.Puzzles.LocationMetaDto(), source); }
	                          string value = source.ReadString();
	                          if (value != null) locationMetaDto.Id = value;

	                          break;
	                      }
	                   default:
	                       {
	                           if (locationMetaDto == null) { global::ProtoBuf.ProtoReader.NoteObject(locationMetaDto = new global::Pantheon.Common.Modules.Puzzles.LocationMetaDto(), source); }
	                           source.SkipField();

	                           break;
	                      }
	            }
	        }
	        // Gives an empty LocationMetaDto when no fields were read and no target was passed in.
	        if (locationMetaDto == null) { global::ProtoBuf.ProtoReader.NoteObject(locationMetaDto = new global::Pantheon.Common.Modules.Puzzles.LocationMetaDto(), source); }

	        return locationMetaDto;
	    }
	    
	    /// <summary>
	    /// Writes a Response&lt;LocationMetaDto&gt; in the shared wrapper layout: Error as field 1,
	    /// IsSuccess as 2, Trace as 3 and Data as 101. The response must not be null.
	    /// </summary>
	    private static void Write(Response<LocationMetaDto> response, global::ProtoBuf.ProtoWriter destination)
	    {
	        if(response.GetType() != typeof(global::TorneVik.Common.Response<Pantheon.Common.Modules.Puzzles.LocationMetaDto>)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<Pantheon.Common.Modules.Puzzles.LocationMetaDto>), response.GetType());

	        {
	            global::TorneVik.Common.Error tmp = response.Error;
	            if (tmp != null)
	            {
	                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, destination);
	                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, destination);
	                Write(tmp, destination);
	                global::ProtoBuf.ProtoWriter.EndSubItem(token, destination);
	            }
	        }
	        // False is still written, so it overwrites any IsSuccess on the reading side.
	        bool value = response.IsSuccess;
	        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, destination);
	        global::ProtoBuf.ProtoWriter.WriteBoolean(value, destination);
	        {
	            string tmp = response.Trace;
	            if (tmp != null)
	            {
	                 global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, destination);
	                 global::ProtoBuf.ProtoWriter.WriteString(tmp, destination);
	            }
	        }
	        {
	            Pantheon.Common.Modules.Puzzles.LocationMetaDto tmp = response.Data;
	            if (tmp != null)
	            {
	                 // The LocationMetaDto overload writes Data's fields inside a field-101 frame,
	                 // and a null Data writes nothing.
	                 global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, destination);
	                 global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, destination);
	                 Write(tmp, destination);
	                 global::ProtoBuf.ProtoWriter.EndSubItem(token, destination);
	            }
	        }
	    }
	}
}
