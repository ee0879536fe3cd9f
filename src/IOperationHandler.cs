/// <summary>
/// The job information the ProcessDialog2 sub-dialog hands back (filled by its apply_cb) and that
/// 后处理程式单FORNX1953's sheet pages read; style is the sheet style chosen in the main dialog.
/// </summary>
public struct IOperationHandler
{
    public string style;
    public string zhimoshifu;
    public string kuhumingcheng;
    public string gongjian;
    public string moju;
    public string lingjian;
    public string cailiao;
    public string chicun;
    public int shulian;
    public int jiagong;
    public string ximo;
    public string zhengchang;
    public string jinjiagong;
    public string cuojiagong;
    public bool huqian;
    public bool citai;
    public bool suoban;
    public bool mazai;
    public bool dian;
    public double diangao;
}
