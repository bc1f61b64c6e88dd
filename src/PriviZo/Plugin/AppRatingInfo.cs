/*
 * Rating and counter data for one app version, identified by Identify, Version and Fid. It holds
 * view and download counts, two vote counts (Digg and Bury), a score and a rating time, all as
 * 64-bit integers.
 */
using System;

namespace PriviZo.Plugin
{
    public class AppRatingInfo
    {
        private string identify;
        private string version;
        private string fid;
        private long viewNumber;
        /// <summary>
        /// RatingTime is a bare long with no unit fixed in this class, so code converting it to a
        /// date must know the scale the producer used.
        /// </summary>
        private long ratingTime;
        /// <summary>
        /// An integer field, so fractional scores cannot be held; a value such as 4.5 would have to
        /// be scaled or rounded by the producer before it is stored here.
        /// </summary>
        private long ratingScore;
        private long downNumber;
        private long diggNumber;
        private long buryNumber;

        public string Identify
        {
            get { return identify; }
            set { identify = value; }
        }
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        public string Fid
        {
            get { return fid; }
            set { fid = value; }
        }
        public long ViewNumber
        {
            get { return viewNumber; }
            set { viewNumber = value; }
        }
        public long RatingTime
        {
            get { return ratingTime; }
            set { ratingTime = value; }
        }
        public long RatingScore
        {
            get { return ratingScore; }
            set { ratingScore = value; }
        }
        public long DownNumber
        {
            get { return downNumber; }
            set { downNumber = value; }
        }
        public long DiggNumber
        {
            get { return diggNumber; }
            set { diggNumber = value; }
        }
        public long BuryNumber
        {
            get { return buryNumber; }
            set { buryNumber = value; }
        }
    }
}
