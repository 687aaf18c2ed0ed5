/*
 * Carries a game request for a branch, class and section, together with a list of student game
 * rows. ResponseGameMaster returns these with a response code, a message and a record count. The
 * student rows hold identity and admission details as strings.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class GameMaster
    {
        public string Action { get; set; }
        /// <summary>
        /// InsertedUserID, BranchId, GameId, SchoolId, ClassId and SectionId are non-nullable ints,
        /// so any that is not supplied reads as 0.
        /// </summary>
        public int InsertedUserID { get; set; }
        public int BranchId { get; set; }
        public int GameId { get; set; }
        public int SchoolId { get; set; }
        public string GameName { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// The list stays null until assigned, so readers must check for null before enumerating
        /// it.
        /// </summary>
        public List<GameList> GameList { get; set; }
        /// <summary>
        /// Adm is a plain string, and nothing here restricts its content.
        /// </summary>
        public string Adm { get; set; }
    }
    public class ResponseGameMaster
    {
        public List<GameMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Links one student to one game by StudentId and GameId, and adds display details. DOB and
    /// AdmissionDate are strings with no format enforced.
    /// </summary>
    public class GameList
    {
        public int GameId { get; set; }
        public int StudentId { get; set; }
        public string GameName { get; set; }
        /// <summary>
        /// IsActive is an int, with no restriction to 0 or 1.
        /// </summary>
        public int IsActive { get; set; }
        public string StudentName { get; set; }
        public string SRNNo { get; set; }
        public string AadharNumber { get; set; }
        public string FatherName { get; set; }
        public string DOB { get; set; }
        public string MotherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string AdmissionDate { get; set; }
        public string BranchName { get; set; }
        public string AddressLine1 { get; set; }
        public string ClassMasterName { get; set; }
    }
}
