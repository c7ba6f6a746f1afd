/*
 * A settings entity made only of auto-properties, with no logic of its own. Every member is
 * virtual, so a runtime proxy subclass can override any of them. Most values are nullable or
 * stored as strings, and nothing in the class checks their ranges or formats.
 */
using System;

namespace Drabetia.Dictation.Data.Entities
{
    public class SystemSettings
    {
        /// <summary>
        /// Plain int key of the settings row, with no other logic attached.
        /// </summary>
        public virtual int Index { get; set; }
        /// <summary>
        /// Reference to a Schedule entity; it can be null, because nothing here assigns it.
        /// </summary>
        public virtual Schedule TypingSchedule { get; set; }
        /// <summary>
        /// Nullable, so null stands apart from zero as "not set"; the same holds for the next two.
        /// </summary>
        public virtual int? SDidlen { get; set; }
        public virtual int? SJtidlen { get; set; }
        public virtual int? SIdlen { get; set; }

        /// <summary>
        /// Eight prefixes each get three flags with the suffixes c, a and d, for twenty-four in
        /// all. Adding a prefix means adding all three properties.
        /// </summary>
        public virtual bool SJlogc { get; set; }
        public virtual bool SJloga { get; set; }
        public virtual bool SJlogd { get; set; }
        public virtual bool SAlogc { get; set; }
        public virtual bool SAloga { get; set; }
        public virtual bool SAlogd { get; set; }
        public virtual bool STlogc { get; set; }
        public virtual bool STloga { get; set; }
        public virtual bool STlogd { get; set; }
        public virtual bool SMlogc { get; set; }
        public virtual bool SMloga { get; set; }
        public virtual bool SMlogd { get; set; }
        public virtual bool SJtlogc { get; set; }
        public virtual bool SJtloga { get; set; }
        public virtual bool SJtlogd { get; set; }
        public virtual bool SDlogc { get; set; }
        public virtual bool SDloga { get; set; }
        public virtual bool SDlogd { get; set; }
        public virtual bool STglogc { get; set; }
        public virtual bool STgloga { get; set; }
        public virtual bool STglogd { get; set; }
        public virtual bool SUplogc { get; set; }
        public virtual bool SUploga { get; set; }
        public virtual bool SUplogd { get; set; }

        /// <summary>
        /// Only stored here: nothing in this class reads, increments or reserves the next number,
        /// so whatever assigns numbers must update it.
        /// </summary>
        public virtual int? NextJobNumber { get; set; }

        /// <summary>
        /// Nullable int, so null stands apart from a stored zero.
        /// </summary>
        public virtual int? SMaxports { get; set; }

        /// <summary>
        /// One more prefix in the same c/a/d flag pattern as the block above.
        /// </summary>
        public virtual bool SAdlogc { get; set; }
        public virtual bool SAdloga { get; set; }
        public virtual bool SAdlogd { get; set; }
        /// <summary>
        /// One flag per weekday suffix, sun through sat. Each pairs by suffix with an "f" string
        /// and a "t" string below, and those strings are free text with no format enforced here.
        /// </summary>
        public virtual bool SAssun { get; set; }
        public virtual bool SAsmon { get; set; }
        public virtual bool SAstue { get; set; }
        public virtual bool SAswed { get; set; }
        public virtual bool SAsthu { get; set; }
        public virtual bool SAsfri { get; set; }
        public virtual bool SAssat { get; set; }
        public virtual string SAssunf { get; set; }
        public virtual string SAsmonf { get; set; }
        public virtual string SAstuef { get; set; }
        public virtual string SAswedf { get; set; }
        public virtual string SAsthuf { get; set; }
        public virtual string SAsfrif { get; set; }
        public virtual string SAssatf { get; set; }
        public virtual string SAssunt { get; set; }
        public virtual string SAsmont { get; set; }
        public virtual string SAstuet { get; set; }
        public virtual string SAswedt { get; set; }
        public virtual string SAsthut { get; set; }
        public virtual string SAsfrit { get; set; }
        public virtual string SAssatt { get; set; }
        /// <summary>
        /// Sixteen fixed slots, numbered 0 to 15. Keeping more dates would need new properties,
        /// because there is no collection.
        /// </summary>
        public virtual DateTime? SAshol0 { get; set; }
        public virtual DateTime? SAshol1 { get; set; }
        public virtual DateTime? SAshol2 { get; set; }
        public virtual DateTime? SAshol3 { get; set; }
        public virtual DateTime? SAshol4 { get; set; }
        public virtual DateTime? SAshol5 { get; set; }
        public virtual DateTime? SAshol6 { get; set; }
        public virtual DateTime? SAshol7 { get; set; }
        public virtual DateTime? SAshol8 { get; set; }
        public virtual DateTime? SAshol9 { get; set; }
        public virtual DateTime? SAshol10 { get; set; }
        public virtual DateTime? SAshol11 { get; set; }
        public virtual DateTime? SAshol12 { get; set; }
        public virtual DateTime? SAshol13 { get; set; }
        public virtual DateTime? SAshol14 { get; set; }
        public virtual DateTime? SAshol15 { get; set; }
        /// <summary>
        /// Eight nullable purge values. Null and zero are different states, and no unit or range is
        /// enforced here.
        /// </summary>
        public virtual int? SLpurge { get; set; }
        public virtual int? SPlpurge { get; set; }
        public virtual int? SRlpurge { get; set; }
        public virtual int? SAlpurge { get; set; }
        public virtual int? SJlpurge { get; set; }
        public virtual int? STlpurge { get; set; }
        public virtual int? SDrpurge { get; set; }
        public virtual int? SMrpurge { get; set; }
        /// <summary>
        /// Five nullable doubles, numbered 0 to 4, in the same fixed-slot style as the dates above.
        /// </summary>
        public virtual double? SDrv0max { get; set; }
        public virtual double? SDrv1max { get; set; }
        public virtual double? SDrv2max { get; set; }
        public virtual double? SDrv3max { get; set; }
        public virtual double? SDrv4max { get; set; }
        public virtual string SVersion { get; set; }
        public virtual string SCompany { get; set; }
        public virtual string SDeleted { get; set; }
        /// <summary>
        /// Kept as a string, unlike SInstall below, which is a nullable DateTime; any parsing
        /// happens outside this class.
        /// </summary>
        public virtual string SStartdate { get; set; }
        public virtual string SSystemcode { get; set; }
        public virtual DateTime? SInstall { get; set; }
        public virtual string SLicenseex { get; set; }
        /// <summary>
        /// Nullable int, in the same style as the purge values above.
        /// </summary>
        public virtual int? SHl7purge { get; set; }
        /// <summary>
        /// The three domain strings are kept as plain text with no checks here.
        /// </summary>
        public virtual string SDomain { get; set; }
        public virtual string SDomainuser { get; set; }
        public virtual string SDomainpwd { get; set; }
    }
}
