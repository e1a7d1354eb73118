/*
 * Defines the plain data shapes exchanged for races: a race upload (Race) answered by
 * RaceResponse, a racer update (UpdateRacers carrying Racer entries) answered by
 * UpdateRacersResponse with RacerResponse entries, a delete request and its reply, a race list,
 * full race details with RacerData entries, and a taps list. Each type is [Serializable] with
 * public fields only, and has no constructors, properties or checks, so unset ints are 0 and unset
 * strings, arrays and nested objects are null. The smaller types (Distance, Category, StartWave,
 * FastTap, the settings types, Lap, Penalty, TeamMember, RaceLapName) are reused inside several
 * outer types. Serializers that map by field name use these exact names, so renaming a field
 * changes its serialized key.
 */
using System;

namespace Webscorer.Classes
{
    // Supporting structures for Race serialization
    [Serializable]
    public class Distance
    {
        /// <summary>
        /// Laps is an int, while TimedLaps and SkippedLaps are strings, so any list of lap numbers
        /// they hold has to be parsed by the reader; nothing here checks them against Laps.
        /// </summary>
        public string Name;
        public int Laps;
        public float Length;
        public int PenaltyCount;
        public double PenaltyTime;
        public string EventType;
        public string TimedLaps;
        public string SkippedLaps;
        public float LapLength;
        public int Flags;
    }

    [Serializable]
    public class Category
    {
        /// <summary>
        /// Used as Race.RaceSubclasses and RaceDetailsResponse.Categories, so it sits under
        /// different field names in the upload and in the details reply.
        /// </summary>
        public string Name;
    }

    [Serializable]
    public class StartWave
    {
        public string Name;
        public int AutoCreated;
        /// <summary>
        /// Distance and Category here are plain strings, not Distance or Category objects, so
        /// nothing in the type ties a wave to an entry in the race's arrays.
        /// </summary>
        public string Distance;
        public string Category;
        public int IntervalTime;
        public double StartTime;
    }

    [Serializable]
    public class FastTap
    {
        public int SequenceNumber;
        /// <summary>
        /// Tap and creation times are strings, each paired with a separate int fractions field,
        /// while RaceClock and BibRaceClock are doubles; the fractions are not folded into the
        /// string and must be combined by the reader.
        /// </summary>
        public string TapTime;
        public int TapTimeFractions;
        public string TimeCreated;
        public int CreateTimeFractions;
        public int Bib;
        public int Lap;
        public int TimingPoint;
        public double RaceClock;
        public double BibRaceClock;
        public string Name;
        public string RfidTag;
        public int RacerId;
        public string Reader;
        public int Antenna;
        public float PeakSignal;
    }

    [Serializable]
    public class TeamScoringSettings
    {
        /// <summary>
        /// All options are ints rather than enums or bools, so the serialized form carries numbers
        /// and any meaning of each value lies outside these types.
        /// </summary>
        public int ScoringMethod;
        public int ScoringMembers;
        public int ShortTeams;
        public int MinMembers;
        public int MaxDisplacers;
        public int NonTeamMembers;
        public int ScoresByDistance;
    }

    [Serializable]
    public class PenaltySettings
    {
        public int Type;
        public int Bonus;
        public int Numeric;
        public int AdjustFinishTime;
        /// <summary>
        /// TimePenalty is a double and LapPenalty an int; UpdateRacers also has its own int
        /// LapPenalty field, separate from this nested object.
        /// </summary>
        public double TimePenalty;
        public int LapPenalty;
    }

    [Serializable]
    public class HandicapSettings
    {
        public int Type;
        /// <summary>
        /// Shared by Race and RaceDetailsResponse; a racer's own value travels separately as
        /// Racer.Handicap or RacerData.Handicap.
        /// </summary>
        public double AFactor;
        public double BFactor;
    }

    [Serializable]
    public class RaceLapName
    {
        public string LapName;
        public int LapNumber;
    }
    
    /// <summary>
    /// Race structure
    /// </summary>
    [Serializable]
    public class Race
    {
        public int RaceId;
        public int Template;
        public int TemplateId;
        /// <summary>
        /// PostedTime and StartTime are DateTimeOffset values, while Date is a DateTime; the
        /// matching fields in RaceDetailsResponse are strings, so copying between the two needs
        /// conversion.
        /// </summary>
        public DateTimeOffset PostedTime;
        /// <summary>
        /// The upload carries EmailAddress and Password as plain string fields, as do UpdateRacers
        /// and DeleteRace; none of the response types include them.
        /// </summary>
        public string EmailAddress;
        public string Password;
        public string DeviceId;
        public string DeviceType;
        public string Webscorer;
        public string Version;
        public string BundleType;
        public int LiveFeed;

        public string Name;
        public string Guid;
        public double Latitude;
        public double Longitude;
        public string Location;
        public string SportType;
        public int TimingMode;
        public int NamesInAnyOrder;
        public int OriginalTimingMode;
        public int TimingPrecision;
        public int BibSynch;
        public int SynchMode;
        public DateTime Date;
        public DateTimeOffset StartTime;
        /// <summary>
        /// Sub-second part of StartTime kept in a separate int, so both fields must be set together
        /// to keep the full start time.
        /// </summary>
        public int StartTimeFractions;
        public int Completed;
        public string StartType;
        /// <summary>
        /// RaceDetailsResponse names the matching values SubStartType and IsPublic where this type
        /// has StartSubType and Private, so copying fields by matching name skips these two.
        /// </summary>
        public int StartSubType;
        public int Relay;
        public int Private;
        public int Racers;
        public int BibNumbers;
        public int RacerNames;
        public int StartSequence;
        public int RacersPerInterval;
        public int StartInterval;
        public string Description;
        public int Laps;
        public int Classes;
        
        public int CustomWaves;
        public int CustomWaveType;
        public int RelayWaves;
        public int ShowOverall;
        public int ShowCategories;
        public int ShowAllRacers;
        public int ShowOverallByGender;
        public int KeepOrder;
        public int LiveUpdates;
        public int SplitTimes;
        public int NotFinal;
        public int IsCheckInRequired;
        public int Pace;
        public int PaceMetrics;
        public int UndefinedLapCount;
        public int TimeAllLaps;
        public int ExcludeTopN;
        public int RecordRaceStart;
        public int TeamScoring;
        public int ResultsOrder;
        public int AllowFaster;
        public int Penalties;
        public int Handicaps;
        public int MixedRelay;
        /// <summary>
        /// A string rather than an array, unlike the RaceLapNames array below.
        /// </summary>
        public string RecordedLaps;
        public int TimingPoints;
        public TeamScoringSettings ScoringSettings;
        public PenaltySettings PenaltySettings;
        public HandicapSettings HandicapSettings;
        /// <summary>
        /// Distance and Category arrays here are named RaceClasses and RaceSubclasses; in
        /// RaceDetailsResponse the same element types are named Distances and Categories.
        /// </summary>
        public Distance[] RaceClasses;
        public Category[] RaceSubclasses;
        public StartWave[] StartWaves;
        public RaceLapName[] RaceLapNames;
        public FastTap[] FastTaps;

        public string UserGroup;
        
        public string ImageFormat;
        /// <summary>
        /// The image is held in a string, with its format in ImageFormat, not as a byte array.
        /// </summary>
        public string Image;
    }

    /// <summary>
    /// Response to a race update
    /// </summary>
    [Serializable]
    public class RaceResponse
    {
        public int Status;
        public int RaceId;
        /// <summary>
        /// A single series id here, whereas RaceDetailsResponse returns SeriesIds as an int array.
        /// </summary>
        public int SeriesId;
        public int LiveUpdateInterval;
        public string LinkUrl;
    }

    /// <summary>
    /// Team member
    /// </summary>
    [Serializable]
    public class TeamMember
    {
        public int RacerId;
        public string Name;
        public string TeamName;
        public int Bib;
        public int Leg;
    }

    /// <summary>
    /// Lap data for a racer
    /// </summary>
    [Serializable]
    public class Lap
    {
        public int LapNumber;
        public double LapTime;
    }

    /// <summary>
    /// Penalty data for a racer
    /// </summary>
    [Serializable]
    public class Penalty
    {
        public int Number;
        public double Value;
    }

    /// <summary>
    /// Racer data for a racers update
    /// </summary>
    [Serializable]
    public class Racer
    {
        /// <summary>
        /// The same racer appears as this type in an update request and as RacerData in race
        /// details; the two differ in fields and types, for example FinishTime is a DateTimeOffset
        /// here and a string there.
        /// </summary>
        public int Action;
        public int SequenceNumber;
        public int NotFinal;
        public int RacerId;
        public int UserId;
        public int CheckedIn;
        public int Bib;
        public string Name;
        public string Team;
        /// <summary>
        /// Team and Team2 each pair a name string with an int id; RacerData carries only the name
        /// strings.
        /// </summary>
        public int TeamId;
        public string Team2;
        public int Team2Id;
        public int Age;
        public string Gender;
        public double Handicap;
        public int Finished;
        public int DNF;
        public int DNS;
        public int DSQ;
        public int LapsBehind;
        public int IntervalTime;
        public double RaceTime;
        public DateTimeOffset StartTime;
        public int StartTimeFractions;
        public DateTimeOffset FinishTime;
        public int FinishTimeFractions;
        public double RelativeStartTime;
        public double RelativeFinishTime;
        public double PredictedTime;
        public int Place;
        public string Distance;
        public int Restarted;
        public int Laps;
        public int CompletedLaps;
        /// <summary>
        /// LapData, PenaltyData, TeamMembers and FastTaps are null unless set, so code reading them
        /// must handle null as well as empty arrays.
        /// </summary>
        public Lap[] LapData;
        public Penalty[] PenaltyData;
        public string Category;
        public string CustomWave;
        public string Info1;
        public string Info2;
        public string Info3;
        public string Info4;
        public string Info5;
        public TeamMember[] TeamMembers;
        public FastTap[] FastTaps;
    }

    /// <summary>
    /// Update racers request
    /// </summary>
    [Serializable]
    public class UpdateRacers
    {
        public string Version;
        public int UserInfoId;
        public string EmailAddress;
        public string Password;
        public int RaceId;
        public int Last;
        public int NotFinal;
        public int RecordRaceStart;
        public int Relay;
        public int ManualStart;
        public int LapTimes;
        public int ResultsOrder;
        public int LapPenalty;
        /// <summary>
        /// LapNumbers is a string and SkippedLaps an int here, while Distance.SkippedLaps is a
        /// string.
        /// </summary>
        public string LapNumbers;
        public int TimingPoints;
        public int RaceCompleted;
        public int TimingMode;
        public int SkippedLaps;
        public DateTimeOffset PostedTime;
        /// <summary>
        /// Null unless filled; each element's SequenceNumber is also a field of RacerResponse,
        /// which lets a reply entry be paired with the request entry it answers.
        /// </summary>
        public Racer[] Racers;
    }

    /// <summary>
    /// Racer entry in a racers update response
    /// </summary>
    [Serializable]
    public class RacerResponse
    {
        public int SequenceNumber;
        public int RacerId;
        public int UserId;
        public int TeamId;
        public int Team2Id;
        /// <summary>
        /// Where Racer sends TeamMembers as an array, this returns member ids in one string, which
        /// the reader must split itself.
        /// </summary>
        public string MemberIds;
    }

    /// <summary>
    /// Response to a racers update
    /// </summary>
    [Serializable]
    public class UpdateRacersResponse
    {
        public int Status;
        public int RaceId;
        public int UserInfoId;
        public string Message;
        /// <summary>
        /// Null unless the reply contains racer entries; check Status and Message before relying on
        /// it.
        /// </summary>
        public RacerResponse[] Racers;
    }

    /// <summary>
    /// Delete race request
    /// </summary>
    [Serializable]
    public class DeleteRace
    {
        /// <summary>
        /// Shares EmailAddress, Password, DeviceId and Webscorer with Race, so the same values
        /// filled in for an upload can be reused here.
        /// </summary>
        public string EmailAddress;
        public string Password;
        public int RaceId;
        public string DeviceId;
        public string Webscorer;
    }

    /// <summary>
    /// Response to a delete race request
    /// </summary>
    [Serializable]
    public class DeleteRaceResponse
    {
        /// <summary>
        /// Only the race id comes back; there is no Status field as in the other responses.
        /// </summary>
        public int RaceId;
    }

    /// <summary>
    /// Race list response
    /// </summary>
    [Serializable]
    public class RaceListResponse
    {
        /// <summary>
        /// Total is a separate int and nothing ties it to Races.Length, so it may count entries
        /// beyond those in the array.
        /// </summary>
        public int Total;
        public RaceListEntry[] Races;
    }

    /// <summary>
    /// Race entry in race list
    /// </summary>
    [Serializable]
    public class RaceListEntry
    {
        public int RaceId;
        public int ObjectType;
        public string Name;
        /// <summary>
        /// Date is a string here, not the DateTime used by Race.Date.
        /// </summary>
        public string Date;
        public string Location;
        public string SportType;
        public int LiveRace;
        public int Completed;
    }

    /// <summary>
    /// Racer data from race details
    /// </summary>
    [Serializable]
    public class RacerData
    {
        /// <summary>
        /// StartTime and FinishTime are strings with separate int fractions, unlike Racer's
        /// DateTimeOffset fields; ChipTime and AssignedPlace appear only here, and TeamLeg matches
        /// TeamMember.Leg.
        /// </summary>
        public int RacerId;
        public int UserId;
        public string Name;
        public int Age;
        public string Gender;
        public int Bib;
        public double Handicap;
        public string Distance;
        public string Category;
        public string Team;
        public string Team2;
        public string CustomWave;
        public string Info1;
        public string Info2;
        public string Info3;
        public string Info4;
        public string Info5;
        public int TeamLeg;
        public int IntervalTime;
        public int Finished;
        public int AssignedPlace;
        public int DNF;
        public int DNS;
        public int DSQ;
        public int LapsBehind;
        public double RaceTime;
        public double ChipTime;
        public string StartTime;
        public int StartTimeFractions;
        public string FinishTime;
        public int FinishTimeFractions;
        public double PredictedTime;
        public int Laps;
        public Lap[] LapData;
        public Penalty[] PenaltyData;
    }

    /// <summary>
    /// Race details response
    /// </summary>
    [Serializable]
    public class RaceDetailsResponse
    {
        public int RaceId;
        /// <summary>
        /// Series ids come back as an array, possibly null or empty, while RaceResponse has a
        /// single SeriesId.
        /// </summary>
        public int[] SeriesIds;
        public string Name;
        public string Date;
        public string Guid;
        public string Webscorer;
        public int Completed;
        public int LiveUpdates;
        public int LiveVersion;
        public string LinkUrl;
        public string PostedTime;
        /// <summary>
        /// StartTime and StartTimeWithMs are both strings; StartTimeWithMs is the field to read
        /// when sub-second precision is needed, as no separate fractions field exists here.
        /// </summary>
        public string StartTime;
        public string StartTimeWithMs;
        public string StartType;
        public int SubStartType;
        public int Relay;
        public int CustomWaves;
        public int RelayWaves;
        public int IsPublic;
        public string SportType;
        public string Location;
        public int NamesInAnyOrder;
        public int OriginalTimingMode;
        public int TimingMode;
        public int TimingPrecision;
        public int BibSynch;
        public int SynchMode;
        public int StartSequence;
        public int RacersPerInterval;
        public int StartInterval;
        public int Laps;
        public int BibNumbers;
        public int RacerNames;
        public int ShowOverall;
        public int ShowCategories;
        public int ShowAllRacers;
        public int ShowOverallByGender;
        public int KeepOrder;
        public int Template;
        public int Pace;
        public int PaceMetrics;
        public int Editable;
        public int IsCheckInRequired;
        public int OnlineRegistration;
        public int UndefinedLapCount;
        public int TimeAllLaps;
        public int ExcludeTopN;
        public int LiveResultsInterval;
        public string Description;
        public int TeamScoring;
        public int ResultsOrder;
        public int AllowFaster;
        public int Penalties;
        public int Handicaps;
        public int MixedRelay;
        public int TimingPoints;
        public TeamScoringSettings ScoringSettings;
        public PenaltySettings PenaltySettings;
        public HandicapSettings HandicapSettings;
        public RacerData[] Racers;
        public Distance[] Distances;
        public Category[] Categories;
        public StartWave[] StartWaves;
        /// <summary>
        /// Team members come back as one race-level array here, while in an update each Racer
        /// carries its own TeamMembers.
        /// </summary>
        public TeamMember[] TeamMembers;
        public RaceLapName[] RaceLapNames;
        public FastTap[] FastTaps;
    }

    /// <summary>
    /// Taps response
    /// </summary>
    [Serializable]
    public class TapsResponse
    {
        /// <summary>
        /// Count is stored separately from the FastTaps array, and nothing enforces that it equals
        /// the array length.
        /// </summary>
        public int Count;
        public FastTap[] FastTaps;
    }
}
