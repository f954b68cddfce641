/*
 * Maps a MusicXML score-partwise document onto nested classes for XmlSerializer, with
 * Scorepartwise as the root type. The serializer walks from Scorepartwise into identification,
 * defaults, part-list and parts, and each part holds measures whose attributes, directions, print
 * settings and notes fill the matching classes. Tag names come from the Xml attributes, not the C#
 * names, so renaming a property is harmless while changing an ElementName or AttributeName breaks
 * the mapping. Every leaf value stays a raw string, and absent elements or attributes leave null,
 * except Note.Chord.
 */
namespace MuseScore.FileFormat
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Acts only as a container: deserialize with typeof(ParcedFileClass.Scorepartwise). XmlRoot on
    /// a nested class counts only when that class is the serializer's root type; for members, the
    /// property's ElementName decides the tag.
    /// </summary>
    public class ParcedFileClass
    {
        
        /// <summary>
        /// One supports flag from the encoding block. element names a feature, type says yes or no,
        /// and attribute with value narrows the flag to a single attribute setting.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="supports")]
        public class Supports
        {
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="element")]
            public string Element { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="type")]
            public string Type { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="attribute")]
            public string Attribute { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="value")]
            public string Value { get; set; }
        }
        
        [System.Xml.Serialization.XmlRootAttribute(ElementName="encoding")]
        public class Encoding
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="software")]
            public string Software { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="encoding-date")]
            public string Encodingdate { get; set; }

            /// <summary>
            /// XmlElement on a list property maps repeated supports children sitting directly under
            /// encoding, with no wrapper element. Every List property in this file follows the same
            /// pattern.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(ElementName="supports")]
            public List<Supports> Supports { get; set; }
        }
        
        [System.Xml.Serialization.XmlRootAttribute(ElementName="identification")]
        public class Identification
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="encoding")]
            public Encoding Encoding { get; set; }
        }

        /// <summary>
        /// Pairs a length in millimeters with the same length in tenths, the unit used for page
        /// sizes, margins and default-x or default-y. For example, 7 millimeters to 40 tenths makes
        /// one tenth 0.175 mm.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="scaling")]
        public class Scaling
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="millimeters")]
            public string Millimeters { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="tenths")]
            public string Tenths { get; set; }
        }
        
        /// <summary>
        /// The type attribute says which pages the margins apply to: odd, even or both. Pagelayout
        /// keeps one list entry per page-margins element.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="page-margins")]
        public class Pagemargins
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="left-margin")]
            public string Leftmargin { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="right-margin")]
            public string Rightmargin { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="top-margin")]
            public string Topmargin { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="bottom-margin")]
            public string Bottommargin { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="type")]
            public string Type { get; set; }
        }
        
        [System.Xml.Serialization.XmlRootAttribute(ElementName="page-layout")]
        public class Pagelayout
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="page-height")]
            public string Pageheight { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="page-width")]
            public string Pagewidth { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="page-margins")]
            public List<Pagemargins> Pagemargins { get; set; }
        }
        
        /// <summary>
        /// word-font and lyric-font carry only attributes. font-size stays a string because
        /// MusicXML allows either a point number or a CSS size name.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="word-font")]
        public class Wordfont
        {
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="font-family")]
            public string Fontfamily { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="font-size")]
            public string Fontsize { get; set; }
        }
        
        [System.Xml.Serialization.XmlRootAttribute(ElementName="lyric-font")]
        public class Lyricfont
        {
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="font-family")]
            public string Fontfamily { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="font-size")]
            public string Fontsize { get; set; }
        }
        
        [System.Xml.Serialization.XmlRootAttribute(ElementName="defaults")]
        public class Defaults
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="scaling")]
            public Scaling Scaling { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="page-layout")]
            public Pagelayout Pagelayout { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="word-font")]
            public Wordfont Wordfont { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="lyric-font")]
            public Lyricfont Lyricfont { get; set; }
        }
        
        /// <summary>
        /// The id attribute is what a midi-instrument id refers back to within the same score-part.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="score-instrument")]
        public class Scoreinstrument
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="instrument-name")]
            public string Instrumentname { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="id")]
            public string Id { get; set; }
        }
        
        [System.Xml.Serialization.XmlRootAttribute(ElementName="midi-device")]
        public class Mididevice
        {
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="id")]
            public string Id { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="port")]
            public string Port { get; set; }
        }
        
        /// <summary>
        /// Holds MIDI playback settings for one score-instrument, matched by id. midi-channel (1 to
        /// 16) and midi-program (1 to 128) are 1-based, one above raw MIDI values, which start at
        /// 0.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="midi-instrument")]
        public class Midiinstrument
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="midi-channel")]
            public string Midichannel { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="midi-program")]
            public string Midiprogram { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="volume")]
            public string Volume { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="pan")]
            public string Pan { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="id")]
            public string Id { get; set; }
        }
        
        /// <summary>
        /// Declares one part in the part-list. Part.Id equals the id of the score-part it belongs
        /// to, and that id string is the only link between the two.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="score-part")]
        public class Scorepart
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="part-name")]
            public string Partname { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="part-abbreviation")]
            public string Partabbreviation { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="score-instrument")]
            public Scoreinstrument Scoreinstrument { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="midi-device")]
            public Mididevice Mididevice { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="midi-instrument")]
            public Midiinstrument Midiinstrument { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="id")]
            public string Id { get; set; }
        }

        /// <summary>
        /// Repeated score-part children become list entries in document order. Children not mapped
        /// here, such as part-group, are skipped by the serializer without error.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="part-list")]
        public class Partlist
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="score-part")]
            public List<Scorepart> Scorepart { get; set; }
        }
        
        [System.Xml.Serialization.XmlRootAttribute(ElementName="system-margins")]
        public class Systemmargins
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="left-margin")]
            public string Leftmargin { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="right-margin")]
            public string Rightmargin { get; set; }
        }
        
        /// <summary>
        /// Holds system spacing in tenths. The margins are measured inside the page margins,
        /// top-system-distance runs from the top margin to the first system, and system-distance is
        /// the gap between systems.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="system-layout")]
        public class SystemLayout
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="system-margins")]
            public Systemmargins Systemmargins { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="top-system-distance")]
            public string Topsystemdistance { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="system-distance")]
            public string Systemdistance { get; set; }
        }

        /// <summary>
        /// Holds layout breaks attached to a measure. new-system and new-page hold yes or no when
        /// present and null when absent, and staff-layout entries are told apart by their number
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="print")]
        public class Print
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="system-layout")]
            public SystemLayout Systemlayout { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="new-system")]
            public string Newsystem { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="new-page")]
            public string Newpage { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="staff-layout")]
            public List<Stafflayout> Stafflayout { get; set; }
        }

        /// <summary>
        /// fifths is the key's position on the circle of fifths: positive values count sharps and
        /// negative values count flats, so -2 means two flats.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="key")]
        public class Key
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="fifths")]
            public string Fifths { get; set; }
        }
        
        /// <summary>
        /// The time signature reads beats over beat-type; beats 6 with beat-type 8 is 6/8.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="time")]
        public class Time
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="beats")]
            public string Beats { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="beat-type")]
            public string Beattype { get; set; }
        }
        
        /// <summary>
        /// sign is the clef letter, such as G or F, and line is the staff line it sits on, counted
        /// from the bottom. number picks the staff in a multi-staff part, which is why Attributes
        /// holds a list of clefs.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="clef")]
        public class Clef
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="sign")]
            public string Sign { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="line")]
            public string Line { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="number")]
            public string Number { get; set; }
        }
        
        /// <summary>
        /// divisions is the number of duration units per quarter note and scales every later
        /// Duration and Backup value; with divisions 4, a duration of 2 is an eighth note. A
        /// measure may hold several attributes blocks, so Measure keeps a list.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="attributes")]
        public class Attributes
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="divisions")]
            public string Divisions { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="key")]
            public Key Key { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="time")]
            public Time Time { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="clef")]
            public List<Clef> Clef { get; set; }
            
            /// <summary>
            /// staves is how many staves the part uses; each note selects one through Note.Staff.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(ElementName="staves")]
            public string Staves { get; set; }
        }
        
        /// <summary>
        /// Holds the displayed tempo mark: beat-unit names the note value and per-minute the count,
        /// such as quarter and 120. parentheses is a yes or no display flag.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="metronome")]
        public class Metronome
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="beat-unit")]
            public string Beatunit { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="per-minute")]
            public string Perminute { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="parentheses")]
            public string Parentheses { get; set; }
        }
        
        [System.Xml.Serialization.XmlRootAttribute(ElementName="direction-type")]
        public class Directiontype
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="metronome")]
            public Metronome Metronome { get; set; }
        }

        /// <summary>
        /// tempo is the playback speed in quarter notes per minute, separate from the displayed
        /// beat unit; a dotted-quarter mark at 60 plays as tempo 90.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="sound")]
        public class Sound
        {
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="tempo")]
            public string Tempo { get; set; }
        }

        [System.Xml.Serialization.XmlRootAttribute(ElementName="direction")]
        public class Direction
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="direction-type")]
            public Directiontype Directiontype { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="sound")]
            public Sound Sound { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="placement")]
            public string Placement { get; set; }
        }

        /// <summary>
        /// Holds one note or rest. The serializer fills only the children present, so a non-null
        /// Rest, Dot or Notations.Articulations.Staccato shows that the element appeared.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="note")]
        public class Note
        {
            /// <summary>
            /// Chord is a public field with an initializer rather than a property. If the note has
            /// no chord element, the serializer leaves it as "none"; if one is present, its text
            /// replaces that value. Comparing against "none" therefore tells whether the note
            /// sounds together with the previous note.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(ElementName="chord")]
            public string Chord = "none";
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="rest")]
            public string Rest { get; set; }
            
            /// <summary>
            /// Duration is counted in the divisions of the latest Attributes and advances the time
            /// position, except on chord members.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(ElementName="duration")]
            public string Duration { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="voice")]
            public string Voice { get; set; }
            
            /// <summary>
            /// Pitch is null when the note has no pitch element, as with rests.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(ElementName="pitch")]
            public Pitch Pitch { get; set; }
            
            /// <summary>
            /// Type is the notated value, such as quarter or eighth, and is independent of
            /// Duration.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(ElementName="type")]
            public string Type { get; set; }
            
            /// <summary>
            /// Accidental is only the printed sign; the sounding alteration lives in Pitch.Alter.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(ElementName="accidental")]
            public string Accidental { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="stem")]
            public string Stem { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="beam")]
            public List<Beam> Beam { get; set; }
            
            /// <summary>
            /// default-x and default-y are positions in tenths (see Scaling).
            /// </summary>
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="default-x")]
            public string Defaultx { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="default-y")]
            public string Defaulty { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="dynamics")]
            public string Dynamics { get; set; }
            
            /// <summary>
            /// tie drives playback while notations/tied draws the arc. A note between two tied
            /// notes carries both a stop and a start, hence the lists.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(ElementName="tie")]
            public List<Tie> Tie { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="dot")]
            public string Dot { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="notations")]
            public Notations Notations { get; set; }
            
            /// <summary>
            /// staff is 1-based within the part and matches Clef.Number.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(ElementName="staff")]
            public string Staff { get; set; }
        }
        
        /// <summary>
        /// Number is the measure's label as text, not a list index; width is in tenths.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="measure")]
        public class Measure
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="print")]
            public Print Print { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="attributes")]
            public List<Attributes> Attributes { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="direction")]
            public Direction Direction { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="note")]
            public List<Note> Note { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="number")]
            public string Number { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="width")]
            public string Width { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="backup")]
            public Backup Backup { get; set; }
        }
        
        /// <summary>
        /// step is the letter A to G, alter is the semitone shift (1 sharp, -1 flat), and octave
        /// starts at 4 for middle C. Step C, alter 1, octave 4 is the C sharp above middle C, MIDI
        /// 61.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="pitch")]
        public class Pitch
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="step")]
            public string Step { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="alter")]
            public string Alter { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="octave")]
            public string Octave { get; set; }
        }

        /// <summary>
        /// number is the beam level, 1 for eighths and 2 for sixteenths. The element text, read
        /// through XmlText, is the beam state, such as begin, continue or end.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="beam")]
        public class Beam
        {
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="number")]
            public string Number { get; set; }
            
            [System.Xml.Serialization.XmlTextAttribute()]
            public string Text { get; set; }
        }
        
        [System.Xml.Serialization.XmlRootAttribute(ElementName="tie")]
        public class Tie
        {
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="type")]
            public string Type { get; set; }
        }
        
        [System.Xml.Serialization.XmlRootAttribute(ElementName="tied")]
        public class Tied
        {
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="type")]
            public string Type { get; set; }
        }
        
        /// <summary>
        /// Only tied and articulations are mapped; other notations children, such as slurs, are
        /// skipped.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="notations")]
        public class Notations
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="tied")]
            public List<Tied> Tied { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="articulations")]
            public Articulations Articulations { get; set; }
        }
        
        [System.Xml.Serialization.XmlRootAttribute(ElementName="articulations")]
        public class Articulations
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="staccato")]
            public string Staccato { get; set; }
        }

        /// <summary>
        /// backup moves the time position back by its duration in divisions, so a second voice or
        /// staff can restart from an earlier point in the measure.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="backup")]
        public class Backup
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="duration")]
            public string Duration { get; set; }
        }
        
        /// <summary>
        /// Holds one part's measures in document order; Id matches a Scorepart.Id in the part-list.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="part")]
        public class Part
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="measure")]
            public List<Measure> Measure { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="id")]
            public string Id { get; set; }
        }
        
        /// <summary>
        /// staff-distance is the space in tenths between this staff and the one above it; number
        /// selects the staff.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="staff-layout")]
        public class Stafflayout
        {
            [System.Xml.Serialization.XmlElement(ElementName="staff-distance")]
            public string Staffdistance { get; set; }
            
            [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="number")]
            public string Number { get; set; }
        }
        
        /// <summary>
        /// Only score-partwise files load: a score-timewise root does not match this XmlRoot, and
        /// the serializer throws.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute(ElementName="score-partwise")]
        public class Scorepartwise
        {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="identification")]
            public Identification Identification { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="defaults")]
            public Defaults Defaults { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="part-list")]
            public Partlist Partlist { get; set; }
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="part")]
            public List<Part> Part { get; set; }
        }
    }
}
