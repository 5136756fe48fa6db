using System;
using System.IO;
using System.Drawing;

using System.Windows.Forms;

namespace SDF_Convert
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;


		#region Private Members

			private Streaming1.fInfo fi; //file info for source
			private Streaming1.fInfo fo; //file info for destination
			private float max;
			private double sampleRate;

		#endregion

		#region Windows Forms Controls
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label fSize_txt;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Button Convert_btn;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox3;
		#endregion

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			fi = new Streaming1.fInfo(false);
			fo = new Streaming1.fInfo(true);

		}

		#region Misc Form Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#endregion

		#region Application Entry Point



		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}

		#endregion

		#region Event Handlers
		
		private bool IsSrcDestSelected()
		{
			// Info stays null until a dialog has returned OK.
			if ( fi.Info == null || fo.Info == null ) 
				return false;

			if ( fi.Info.FullName.Length == 0 || fo.Info.FullName.Length == 0)
				return false;

			return true;
		}
		private void Convert_btn_Click(object sender, System.EventArgs e)
		{
			if ( ! IsSrcDestSelected() )
			{
				MessageBox.Show("You must select both source and destination file names.");
				return;
			}

			Cursor.Current = Cursors.WaitCursor;

			// The source is opened read-only. A second stream on the same file is opened for
			// complex data.
			FileStream fs = new FileStream(this.fi.Info.FullName, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(fs);

			try
			{
				//keep going until we've read all the data
				while ( br.BaseStream.Position != br.BaseStream.Length )
				{
					//get info about next matrix
					header hdr = mat_readHeader(br);
					// This is the element count of the matrix. The count doubles when imagf is 1
					// because all imaginary values follow all real values. For example, a 3x4 complex
					// matrix holds 24 values.
					long size = hdr.ncols * hdr.mrows * (1 + hdr.imagf);

					Console.WriteLine(hdr.name);

					if (hdr.name.CompareTo("XDelta") == 0)
					{
						// Type 0 is double precision in the table in dumpData, which is what
						// readSampleRate reads.
						if(hdr.hType  != 0) 
						{
							throw new System.ApplicationException("The data type used to store the xDelta is not recognized");
						}
						this.sampleRate = readSampleRate(br);
					}
					else if (hdr.name.CompareTo("Y") == 0)
					{
						// Type 10 is single precision, which is what findMax and convertData read.
						if(hdr.hType  != 10) 
						{
							throw new System.ApplicationException("The data type used to store Y axis data is not recognized");
						}
						//scan data for max value
						//using max value convert floats to signed shorts
						//and write file
						br.BaseStream.Position = findMax(br, size);
						convertData(br, hdr, 1.0);
						Console.WriteLine("Completed conversion.");
					}
					else
					{
						//throw away unwanted data
						dumpData(hdr, br, size);
					}
				}
			}
			finally
			{
				br.Close();
				Cursor.Current = Cursors.Default;
			}
		}

		#endregion

		private header mat_readHeader(BinaryReader bs) 
		{
			header hdr;
			// BinaryReader reads these five fields as little-endian 32-bit integers, in the order
			// the header stores them.
			hdr.hType = bs.ReadInt32();
			hdr.mrows = bs.ReadInt32();
			hdr.ncols = bs.ReadInt32();
			hdr.imagf = bs.ReadInt32();
			hdr.namlen = bs.ReadInt32();

			// The name is read with the reader's default UTF-8 decoding, namlen characters long.
			char[] nam = bs.ReadChars(hdr.namlen);
			hdr.name = new String(nam);

			return hdr;
		}

		private long findMax(BinaryReader bs, long size) 
		{
			long startPos = bs.BaseStream.Position;

			// The peak starts at zero, so the result is the largest absolute value among the
			// matrix's size values; whatever follows the matrix is left out.
			max = 0F;
			while ( bs.BaseStream.Position != startPos + size*sizeof(float)) 
			{
				float a = bs.ReadSingle();
				max = System.Math.Max(System.Math.Abs(a), max);
			}

			return startPos;
		} 

		private void convertData(BinaryReader bReal, header hdr, double scale)
		{
			long n = hdr.ncols * hdr.mrows;

			FileStream fstmp;
			BinaryReader br2 = null;

			if(1 == hdr.imagf) 
			{
				//open again but this time handle
				//imaginary numbers
				fstmp = new FileStream(this.fi.Info.FullName, FileMode.Open, FileAccess.Read);
				br2 = new BinaryReader(fstmp);
				// The imaginary block starts n floats after the real one. For example, 1000
				// samples put it 4000 bytes further on.
				br2.BaseStream.Position = bReal.BaseStream.Position + n*sizeof(float);
			}


			// An all-zero matrix has no peak; dividing by one keeps its zeros.
			if (max == 0F)
				max = 1F;

			float rNum, iNum;
			short rNumConv, iNumConv;
			int i = 0;
			FileStream fs;
			BinaryWriter bw = null;
			try 
			{
				//create write stream
				fs = new FileStream(this.fo.Info.FullName, FileMode.Create, FileAccess.Write);
				bw = new BinaryWriter(fs);

				//loop throug all the valued and convert
				for(i = 0 ; i<n ; i++) {
					rNum = bReal.ReadSingle();
					// A real matrix has no imaginary block, so its imaginary parts are zero.
					iNum = br2 == null ? 0F : br2.ReadSingle();
					// Dividing by the shared peak maps plus or minus max to plus or minus 32766
					// when scale is 1.0. For example, a value of half the peak becomes 16383.
					// Convert.ToInt16 rounds to nearest, with ties going to the even value.
					rNumConv = Convert.ToInt16((rNum/max)*32766*scale);
					iNumConv = Convert.ToInt16((iNum/max)*32766*scale);
					//write output
					bw.Write(rNumConv);
					bw.Write(iNumConv);

				}
				// make sure they are on disk
				bw.Flush();
			}
			catch (Exception ex) {
				Console.WriteLine("read {0:G} iq pairs",i);
				if (bw != null)
					bw.Close();
				if (br2 != null)
					br2.Close();
				throw new System.ApplicationException("Was not able to convert the data properly.", ex);
			}
			// The imaginary reader now sits at the end of the Y matrix, so the main reader jumps
			// there to continue with the next header. A real matrix's reader is already there.
			if (br2 != null)
			{
				bReal.BaseStream.Position = br2.BaseStream.Position;
				br2.Close();
			}
			bw.Close();

		}

		private void dumpData(header hdr, BinaryReader bs, long size)
		{
			switch(hdr.hType) 
			{
				case 0: //double precision
					double[] D = new double[size];
					for ( int i = 0 ; i < size ; i++ ) 
					{ 
						D[i] = bs.ReadDouble();
						Console.WriteLine(D[i].ToString());
					}
					break;
				case 1: //double precision
					double[] E = new double[size];
					for ( int i = 0 ; i < size ; i++ ) 
					{ 
						E[i] = bs.ReadDouble();
						Console.WriteLine(E[i].ToString());
					}
					break;
				case 10: //single precision
					float[] F = new float[size];
					for ( int i = 0 ; i < size ; i++ ) 
					{ 
						F[i] = bs.ReadSingle();
						Console.WriteLine(F[i].ToString());
					}
					break;
				case 20: //int32
					int[] G = new int[size];
					for ( int i = 0 ; i < size ; i++ ) 
					{ 
						G[i] = bs.ReadInt32();
						Console.WriteLine(G[i].ToString());
					}
					break;
				case 30: //int16
					short[] H = new short[size];
					for ( int i = 0 ; i < size ; i++ ) 
					{ 
						H[i] = bs.ReadInt16();
						Console.WriteLine(H[i].ToString());
					}
					break;
				case 40: //uint16
					UInt16[] I = new UInt16[size];
					for ( int i = 0 ; i < size ; i++ ) 
					{ 
						I[i] = bs.ReadUInt16();
						Console.WriteLine(I[i].ToString());
					}
					break;
				case 50: //uint8
					Byte[] J = new Byte[size];
					for ( int i = 0 ; i < size ; i++ ) 
					{ 
						J[i] = bs.ReadByte();
						Console.WriteLine(J[i].ToString());
					}
					break;
				default:
					throw new System.ApplicationException("The Matlab ver 4 matrix type is not recognized by this application.");
			}
		}

		private double readSampleRate(BinaryReader bs) 
		{
			// xDelta is the spacing between samples, so its reciprocal is the rate. For example,
			// 1e-6 gives 1000000.
			double xDeltao = bs.ReadDouble();

			//Convert to sample rate
			xDeltao = 1/xDeltao;

			//Save to output file extension .txt
			StreamWriter sw = File.CreateText(this.fo.Info.FullName.Replace(".bin", ".txt"));
			
			sw.WriteLine("Information on " + this.fi.Info.FullName);
			sw.WriteLine("converted to " + this.fo.Info.FullName);

			sw.WriteLine();

			sw.WriteLine("Sample rate = " + xDeltao.ToString());

			sw.Flush();
			sw.Close();

			return xDeltao;
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			//check for failed file selection
			this.fi.SelectFile(false);
			// Info is replaced only when the dialog returns OK, so a cancel keeps the earlier
			// selection.
			if (this.fi.Info != null && this.fi.Info.Name.Length > 0)
			{
				this.textBox1.Text = this.fi.Info.Name;
				this.fSize_txt.Text = this.fi.Info.Length.ToString();
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			this.fo.SelectFile(true);
			if (this.fo.Info != null && this.fo.Info.Name.Length > 0)
			{
				this.textBox2.Text = this.fo.Info.Name;

				// The label shows where readSampleRate will write the sample-rate text.
				this.textBox3.Text = this.fo.Info.Name.Replace(".bin", ".txt");
			}


		}

		private struct header
		{
			public int hType;
			public int mrows;
			public int ncols;
			public int imagf;
			public int namlen;
			public string name;
		}
	} // end of mainform
} 
namespace Streaming1
{
	[Serializable]
	public class fInfo
	{
		private string m_filter;
		private int m_filterIndex;
		
		private FileInfo m_info;
		public FileInfo Info {
			get { return m_info; }
		}
			
		public fInfo(bool isSaveDlg)
		{
			if ( isSaveDlg )
			{
				m_filter = "N5110a (*.bin)|*.bin";
			}
			else
			{
				m_filter = "MatlabVer4 (*.mat)|*.mat";
			}
			m_filterIndex = 2;
		}
		private FileDialog getFileDialog( bool isSaveDlg )
		{
			if ( isSaveDlg )
				return new SaveFileDialog();
			else
				return new OpenFileDialog();
		}

		/// <summary>
		/// Called by the user to initiate a file dialog.
		/// </summary>
		/// <returns>true on success, false on failure.</returns>
		public bool SelectFile( bool isSaveDlg )
		{
			FileDialog fd;
			fd = getFileDialog(isSaveDlg);
				
			bool retVal = false;

			// set the filter
			fd.Filter = m_filter;
			fd.FilterIndex = m_filterIndex;
			fd.RestoreDirectory = true;
			if ( fd.ShowDialog() == DialogResult.OK )
			{
				// since the dialog box does not enforce this, we should!
				if ( !File.Exists(fd.FileName) && !isSaveDlg )
				{
					MessageBox.Show("The file does not exsist.", "File Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
					
				m_filterIndex = fd.FilterIndex;
				m_info = new FileInfo(fd.FileName);

				retVal = true;
			}
			return retVal;
		}
	} //fInfo
}
