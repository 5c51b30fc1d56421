/*
 * Builds a command line of "-key value" parameters: true flags add only their key, string values
 * are wrapped in double quotes, and ToString drops the final space.
 */
using System.Text;

namespace NeptuneLauncher
{
	internal class CommandLineBuilder
	{
		private StringBuilder builder;
		
		public CommandLineBuilder()
		{
			this.builder = new StringBuilder();
		}

		public void AddBoolParam(string key, bool value)
		{
			// A false flag adds nothing at all.
			if (!value)
				return;
			AppendParamKey(key);
		}

		public void AddStringParam(string key, string value)
		{
			value = $"\"{value}\"";
			AddParam(key, value);
		}

		public void AddParam(string key, string value)
		{
			AppendParamKey(key);
			builder.Append(value);
			// Each parameter ends with a space, so AddParam("w","800") then AddBoolParam("f",true)
			// leaves "-w 800 -f ".
			builder.Append(' ');
		}

		private void AppendParamKey(string key)
		{
			builder.Append('-');
			builder.Append(key);
			builder.Append(' ');
		}

		public override string ToString()
		{
			// Leaves out the single trailing space left by the last parameter; the builder keeps it.
			if (builder.Length > 0)
				return builder.ToString(0, builder.Length - 1);
			return builder.ToString();
		}
	}
}
