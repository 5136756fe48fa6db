using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SDF_Convert;
using Xunit;

// The form tests stay in this one class, so that xunit runs them one at a time.
public class MainFormTests : IDisposable
{
	private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	private readonly MainForm form = new MainForm();

	public MainFormTests()
	{
		Directory.CreateDirectory(dir);
		form.Show();
	}

	public void Dispose()
	{
		form.Dispose();
		Directory.Delete(dir, true);
	}

	private T Field<T>(string name)
	{
		return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	// Clicks the button and answers the file dialog it opens as a user would: the path goes
	// into the file-name box and the Open or Save button is pressed; a null path cancels.
	private void Choose(string button, string path)
	{
		var timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
			if (dialog == null)
				return;
			timer.Stop();
			foreach (ComboBox box in dialog.Controls.OfType<ComboBox>().Where(b => b.DropDownStyle == ComboBoxStyle.DropDown))
				box.Text = path;
			(path == null ? dialog.CancelButton : dialog.AcceptButton).PerformClick();
		};
		timer.Start();
		Field<Button>(button).PerformClick();
		timer.Dispose();
	}

	// A MATLAB v4 matrix of one column: type, mrows, ncols, imagf and namlen, the name with its
	// closing NUL, then all real values and after them all imaginary ones.
	private static void Matrix(BinaryWriter w, int type, string name, double[] re, double[] im = null)
	{
		foreach (int v in new[] { type, re.Length, 1, im == null ? 0 : 1, name.Length + 1 })
			w.Write(v);
		w.Write(Encoding.ASCII.GetBytes(name + "\0"));
		foreach (double v in im == null ? re : re.Concat(im))
		{
			if (type == 0)
				w.Write(v);
			else if (type == 10)
				w.Write((float)v);
		}
	}

	private string MatFile(string name, Action<BinaryWriter> matrices)
	{
		string path = Path.Combine(dir, name);
		using (var w = new BinaryWriter(File.Create(path)))
			matrices(w);
		return path;
	}

	[Fact]
	public void ChoosingTheSourceShowsItsNameAndSize()
	{
		string src = MatFile("in.mat", w => Matrix(w, 0, "XDelta", new[] { 1e-6 }));

		Choose("button4", src);
		Assert.Equal("in.mat", Field<TextBox>("textBox1").Text);
		// 20 bytes of header, 7 of name and 8 of value.
		Assert.Equal("35", Field<Label>("fSize_txt").Text);

		// A cancelled dialog keeps the earlier choice.
		Choose("button4", null);
		Assert.Equal("in.mat", Field<TextBox>("textBox1").Text);
	}

	[Fact]
	public void ChoosingTheDestinationShowsTheBinAndTxtNames()
	{
		Choose("button1", Path.Combine(dir, "out.bin"));
		Assert.Equal("out.bin", Field<TextBox>("textBox2").Text);
		Assert.Equal("out.txt", Field<TextBox>("textBox3").Text);
	}

	[Fact]
	public void ConvertWritesTheSampleRateAndScaledIqPairs()
	{
		string src = MatFile("in.mat", w =>
		{
			Matrix(w, 0, "XDelta", new[] { 1e-6 });
			Matrix(w, 0, "Other", new[] { 3.5, 4.25 });
			// The peak is 2: half of it becomes 16383, and -0.5, 1.5 and 0.5 fall halfway
			// between two integers and go to the even one.
			Matrix(w, 10, "Y", new[] { 2.0, 1.0, -0.5, 0.25 }, new[] { 0.0, -2.0, 1.5, 0.5 });
			// A matrix after Y takes no part in its peak.
			Matrix(w, 10, "After", new[] { 8.0 });
		});
		Choose("button4", src);
		Choose("button1", Path.Combine(dir, "out.bin"));

		Field<Button>("Convert_btn").PerformClick();

		Func<short[]> pairs = () =>
		{
			byte[] bin = File.ReadAllBytes(Path.Combine(dir, "out.bin"));
			return Enumerable.Range(0, bin.Length / 2).Select(i => BitConverter.ToInt16(bin, 2 * i)).ToArray();
		};
		Assert.Equal(new short[] { 32766, 0, 16383, -32766, -8192, 24574, 4096, 8192 }, pairs());
		Assert.Contains("Sample rate = 1000000", File.ReadAllLines(Path.Combine(dir, "out.txt")));

		// A real Y has no imaginary parts, so each Q is zero.
		Choose("button4", MatFile("real.mat", w => Matrix(w, 10, "Y", new[] { -1.0, 0.5 })));
		Field<Button>("Convert_btn").PerformClick();
		Assert.Equal(new short[] { -32766, 0, 16383, 0 }, pairs());
	}

	[Fact]
	public void ConvertStopsOnAMatrixOfTheWrongType()
	{
		Choose("button1", Path.Combine(dir, "out.bin"));
		var cases = new[]
		{
			Tuple.Create<Action<BinaryWriter>, string>(w => Matrix(w, 10, "XDelta", new[] { 1e-6 }),
				"The data type used to store the xDelta is not recognized"),
			Tuple.Create<Action<BinaryWriter>, string>(w => Matrix(w, 0, "Y", new[] { 1.0 }, new[] { 1.0 }),
				"The data type used to store Y axis data is not recognized"),
			Tuple.Create<Action<BinaryWriter>, string>(w => Matrix(w, 60, "Other", new[] { 1.0 }),
				"The Matlab ver 4 matrix type is not recognized by this application."),
		};
		for (int i = 0; i < cases.Length; i++)
		{
			var c = cases[i];
			Choose("button4", MatFile("bad" + i + ".mat", c.Item1));
			var error = Assert.Throws<ApplicationException>(() => Field<Button>("Convert_btn").PerformClick());
			Assert.Equal(c.Item2, error.Message);
		}
	}
}
