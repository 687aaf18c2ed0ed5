/// <summary>
/// Holds three integers, a roll number, a class id and a student id, with no logic.
/// </summary>
public class AssignRollNo
{
    public int RollNo { get; set; }
    public int ClassId { get; set; }
    public int StudentId { get; set; }
}
