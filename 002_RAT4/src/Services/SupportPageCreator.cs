/*
 * Provides support page addresses, each built as a new Uri on every access by appending a fixed
 * path segment to one shared base address.
 */
using System;

namespace RAT4.Services
{
    public static class SupportPageCreator
    {
        /// <summary>
        /// The base ends with a slash, so each segment becomes the last path part without adding a
        /// separator.
        /// </summary>
        private static string BASE_URL = @"http://www.support.example/downloads/full/rat-4/";

        public static Uri ProgrammingManualSupportUrl { get { return new Uri(BASE_URL + "progmanual"); } }
        public static Uri QsgSupportUrl { get { return new Uri(BASE_URL + "qsg"); } }
        public static Uri SoftwareSupportUrl { get { return new Uri(BASE_URL + "software"); } }
        public static Uri ProfilesSupportUrl { get { return new Uri(BASE_URL + "profiles"); } }
        public static Uri KnowledgebaseSupportUrl { get { return new Uri(BASE_URL + "knowledgebase"); } }
        public static Uri TicketSupportUrl { get { return new Uri(BASE_URL + "ticket"); } }
        public static Uri ContactSupportUrl { get { return new Uri(BASE_URL + "contact"); } }
    }
}
