// Usings shared by all stand-in files.
global using System;
global using System.Collections.Generic;
global using System.Linq;
