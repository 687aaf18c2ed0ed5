/*
 * Carries an Action with branch, agenda, assigner and incharge ids, plus two lists. The
 * AssignedAgendaToStaff rows sit beside StaffAssignList rows, which add assigner and assignee
 * staff fields.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class SaveGetAssignAgendaDetailsBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int AgendaId { get; set; }
        public int AssignBy { get; set; }
        public int InchargeId { get; set; }
        public List<AssignedAgendaToStaff> AssignedAgendaToStaff { get; set; }
        public List<StaffAssignList> StaffAssignList { get; set; }
    }
}
