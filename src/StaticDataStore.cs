namespace RpaRobotSimulator
{
    /// <summary>
    /// Class that holds static data like name list
    /// </summary>
    public static class StaticDataStore
    {
        /// <summary>
        /// Sample dispute result
        /// </summary>
        public static string[] DisputeResultList = { "Approved", "Rejected" };

        /// <summary>
        /// Sample account type
        /// </summary>
        public static string[] AccountTypeList = { "Checking", "Saving", "Credit", "Investment" };

        /// <summary>
        /// Sample name list
        /// </summary>
        public static string[] NameList = { "Mollie", "Haven", "Violette", "Danko", "Arturo", "Luque", "Loyce", "Tobar", "Chun", "Blum", "Lai", "Selleck", "Anne", "Shack", "Shanice", "Caine", "Allena", "Voris", "Vina", "Dellinger", "Bertram", "Lynd", "Clay", "Birkholz", "Gia", "Rempe", "Burl", "Hancock", "Donna", "Dillahunt", "Byron", "Mcquire", "Kaitlyn", "Rosenfeld", "Leonida", "Filler", "Lawerence", "Ryans" };

        /// <summary>
        /// Random street postfix
        /// </summary>
        public static string[] StreetPostfix = new[] { "Rd", "Blvd", "St", "Pkwy", "Hwy" };

        /// <summary>
        /// City list
        /// </summary>
        public static string[] CityList = { "Springfield ", "Clinton", "Madison", "Franklin", "Washington", "Chester", "Marion", "Greenville", "Georgetown" };

        /// <summary>
        /// State list
        /// </summary>
        public static string[] StateList = { "Iowa", "Georgia", "New York", "Missouri", "Ohio", "Illinois", "Arkansas", "Texas", "Virginia" };
    }
}
