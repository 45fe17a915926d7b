/// <summary>
/// 心理测试序列化类
/// </summary>
public class PsychologicalTestData
{
    public int id { get; set; }
    /// <summary>
    /// Text that NPCContorller shows on its floating question panel.
    /// </summary>
    public string question { get; set; }
    public string answerA { get; set; }
    public string answerB { get; set; }
}
