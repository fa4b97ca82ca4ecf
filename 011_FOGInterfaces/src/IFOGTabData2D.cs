/*
 * A captioned table of double arrays with a unit label, a visibility flag and line style settings.
 * Rows are read, set, added and deleted by index, and another table can be added whole. Copy
 * returns an IFOGTabData2D.
 */
using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
public interface IFOGTabData2D
{
	string Caption { get; set; }	
    string Unit    { get; set; }
    string NameSettings        { get; set; }
    bool   IsVisible           { get; set; } 
  
    
    int Count { get; }

    double[] Get  (int index);
    bool     Set  (int index, double[] item);	
	int      Add  (double[] item);
    int      Add  (IFOGTabData2D item);
	bool     Delete(int index);

	void     Clear();
    
	IFOGLineSetting LineSetting { get; set; }

	IFOGTabData2D Copy();

}
}
